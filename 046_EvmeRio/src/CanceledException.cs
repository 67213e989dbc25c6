/*
 * Thrown by DataImporter.Validate and Import when a progress subscriber sets Cancel; Import
 * releases the import lock before it throws this.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeRio
{
	[Serializable]
	public class CanceledException : Exception
	{
		public CanceledException() { }
		public CanceledException(string message) : base(message) { }
		public CanceledException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// The serialization constructor lets a serialized instance be rebuilt.
		/// </summary>
		protected CanceledException(
		  SerializationInfo info,
		  StreamingContext context) : base(info, context) { }
	}
}
