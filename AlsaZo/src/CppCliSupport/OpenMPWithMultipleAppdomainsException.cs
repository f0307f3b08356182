using System;
using System.Runtime.Serialization;

namespace CppCliSupport
{
    /// <summary>
    /// The exception that is thrown when OpenMP is used with multiple application domains.
    /// </summary>
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        /// <summary>
        /// Deserialization constructor; the type carries no state beyond the base.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) 
            : base(info, context) { }

        /// <summary>Initializes a new instance of the <see cref="OpenMPWithMultipleAppdomainsException"/> class.</summary>
        public OpenMPWithMultipleAppdomainsException() { }
    }
}
