using System;
using System.Runtime.Serialization;

namespace CppCliSupport
{
    /// <summary>
    /// The exception that is thrown when an unmanaged C++ module fails to load.
    /// </summary>
    [Serializable]
    class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Prefix for the message when a second failure happens while a failed module load is being
        /// handled.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        /// <summary>
        /// Deserialization constructor; it restores only the state kept by the base.
        /// </summary>
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Initializes a new instance of the <see cref="ModuleLoadException"/> class.</summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) { }

        /// <summary>Initializes a new instance of the <see cref="ModuleLoadException"/> class.</summary>
        /// <param name="message">The message that describes the error.</param>
        public ModuleLoadException(string message) : base(message) { }
    }
}
