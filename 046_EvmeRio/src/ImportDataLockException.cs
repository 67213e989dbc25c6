/*
 * DataImporter.LockImportData throws this when the import lock is held elsewhere or cannot be set;
 * catching CyteDexException catches it too.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeRio
{
	[Serializable]
	public class ImportDataLockException : CyteDexException
	{
		public ImportDataLockException() { }
		public ImportDataLockException(string message) : base(message) { }
		public ImportDataLockException(string message, Exception inner) : base(message, inner) { }
		protected ImportDataLockException(
		  SerializationInfo info,
		  StreamingContext context) : base(info, context) { }
	}
}
