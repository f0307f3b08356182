using System;
using System.Runtime.Serialization;

namespace CppCliSupport
{
    /// <summary>
    /// General exception of the C++/CLI runtime support.
    /// </summary>
    [Serializable]
    class Exception : System.Exception
    {
        /// <summary>
        /// Needed so the exception can be deserialized; the base restores message and inner
        /// exception.
        /// </summary>
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Initializes a new instance of the <see cref="Exception"/> class.</summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the innerException.</param>
        public Exception(string message, System.Exception innerException) : base(message, innerException) { }

        /// <summary>Initializes a new instance of the <see cref="Exception"/> class.</summary>
        /// <param name="message">The message that describes the error.</param>
        public Exception(string message) : base(message) { }
    }
}
