using System;
using System.Runtime.Serialization;

namespace CppCliSupport
{
    /// <summary>
    /// The exception that is thrown when handling the failed load of an unmanaged C++ module fails again.
    /// </summary>
    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Slots: 0 type, 1 message, 2 primary exception text, 3 nested exception text.
        /// </summary>
        const string formatString = "\n{0}: {1}" +
            "\n--- Start of primary exception ---" +
            "\n{2}" +
            "\n--- End of primary exception ---" +
            "\n\n--- Start of nested exception ---" +
            "\n{3}" +
            "\n--- End of nested exception ---\n";

        /// <summary>
        /// Reads the nested exception that GetObjectData stored under the same name; the two names
        /// must match.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context) 
        {
            String name = "NestedException";
            Type type = typeof(System.Exception);
            NestedException = (System.Exception) info.GetValue(name, type);
        }

        /// <summary>Initializes a new instance of the <see cref="ModuleLoadExceptionHandlerException"/> class.</summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the innerException.</param>
        /// <param name="nestedException">The exception that occurred while handling the primary exception.</param>
        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException,
            System.Exception nestedException)
            : base(message, innerException)         
        {
            // Stored apart from InnerException, which holds the primary failure.
            NestedException = nestedException;
        }

        System.Exception nestedException;

        public System.Exception NestedException { get { return nestedException; } set { nestedException = value; } }

        /// <summary>
        /// Prints both exceptions in marked sections; a missing one shows as an empty section.
        /// </summary>
        public override String ToString()
        {
            String primaryExceptionString = 
                (InnerException != null) ? InnerException.ToString() : String.Empty;

            String nestedExceptionString = 
                (NestedException != null) ? NestedException.ToString() : String.Empty;

            return String.Format(formatString, GetType(),
                Message != null ? Message : String.Empty, 
                primaryExceptionString != null ? primaryExceptionString : String.Empty, 
                nestedExceptionString != null ? nestedExceptionString : String.Empty);
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            Type type = typeof(System.Exception);
            System.Exception nested = NestedException; 

            // Stored as System.Exception so the deserializing constructor can read it back with
            // the same type.
            info.AddValue("NestedException", nested, type);
        }
    }    
}
