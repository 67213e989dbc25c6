/*
 * Defines an exception type that derives directly from Exception, not CyteDexException, so a catch
 * for CyteDexException does not catch it.
 */
using System;
using System.Runtime.Serialization;

namespace CyteDex
{
    [Serializable]
    public class CanceledException : Exception
    {
        public CanceledException() { }
        public CanceledException(string message) : base(message) { }
        public CanceledException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from SerializationInfo when it is deserialized.
        /// </summary>
        protected CanceledException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
