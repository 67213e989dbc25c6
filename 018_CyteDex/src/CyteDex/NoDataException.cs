using System;
using System.Runtime.Serialization;

namespace CyteDex
{
    /// <summary>
    /// Import exception subtype, so handlers catching the base type also catch it.
    /// </summary>
    [Serializable]
    public class NoDataException : CyteDexException
    {
        public NoDataException() { }
        public NoDataException(string message) : base(message) { }
        public NoDataException(string message, Exception inner) : base(message, inner) { }
        protected NoDataException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
