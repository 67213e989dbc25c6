/*
 * Defines the exception that TableImportHelper.InsertRow throws. NoDataException derives from it,
 * so a catch for it also catches NoDataException.
 */
using System;
using System.Runtime.Serialization;

namespace CyteDex
{
    [Serializable]
    public class CyteDexException : Exception
    {
        public CyteDexException() { }
        public CyteDexException(string message) : base(message) { }
        public CyteDexException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from SerializationInfo when it is deserialized.
        /// </summary>
        protected CyteDexException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
