/*
 * DataImporter wraps import failures in this exception, and it is the base of NoDataException and
 * ImportDataLockException.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeRio
{
	[Serializable]
	public class CyteDexException : Exception
	{
		public CyteDexException() { }
		public CyteDexException(string message) : base(message) { }
		public CyteDexException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// A serialized instance can only be rebuilt through this constructor.
		/// </summary>
		protected CyteDexException(
		  SerializationInfo info,
		  StreamingContext context) : base(info, context) { }
	}
}
