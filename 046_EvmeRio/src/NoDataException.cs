/*
 * DataImporter throws this from its no-data check before Validate, Import and ShowDetails;
 * catching CyteDexException catches it too.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeRio
{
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
