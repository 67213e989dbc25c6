/*
 * Exception type for a model that fails validation, with the four standard constructors including
 * the serialization one. EditRecordWindow catches it from Save to show an error and keep the
 * dialog open.
 */
using System;
using System.Runtime.Serialization;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    /// <summary>
    /// Exception that is thrown when a model fails validation.
    /// </summary>
    [Serializable]
    public class ValidationErrorException : Exception
    {
        public ValidationErrorException()
        {
        }

        public ValidationErrorException(string message) : base(message)
        {
        }

        public ValidationErrorException(string message, Exception inner) : base(message, inner)
        {
        }

        protected ValidationErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
