/*
 * Exception raised when a COM type cannot be resolved or instantiated.
 */
using System;

namespace MobileWorker.ComInterop {
	internal class ComInteropException : Exception {
		public ComInteropException(string message, Exception innerException) : base(message, innerException) {
		}
	}
}
