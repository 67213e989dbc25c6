/*
 * Defines an exception type that derives directly from Exception rather than CyteDexException, so
 * a catch for CyteDexException does not catch it.
 */
using System;
using System.Runtime.Serialization;

namespace CyteDex
{
    [Serializable]
    public class BTimReg3Exception : Exception
    {
        public BTimReg3Exception() { }
        public BTimReg3Exception(string message) : base(message) { }
        public BTimReg3Exception(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from SerializationInfo when it is deserialized.
        /// </summary>
        protected BTimReg3Exception(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
