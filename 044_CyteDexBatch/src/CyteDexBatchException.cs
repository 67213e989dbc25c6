/*
 * Declares an exception type for the batch code that adds no state, passing each constructor's
 * arguments straight to the matching Exception constructor.
 */
using System;

namespace CyteDex.Batch
{
    [Serializable]
    public class CyteDexBatchException : Exception
    {
        public CyteDexBatchException()
        {

        }
        public CyteDexBatchException(string message) : base(message)
        {

        }
        public CyteDexBatchException(string message, Exception inner) : base(message, inner)
        {

        }
        /// <summary>
        /// Deserialization constructor: it restores the message and inner exception from the
        /// serialized data held by the base class.
        /// </summary>
        protected CyteDexBatchException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {

        }
    }
}
