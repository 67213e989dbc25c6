/*
 * Per-row result stored in the ImportStatus column: 0 valid, 1 imported, -1 failed, -4 skipped.
 */
namespace EvmeRio
{
	public class ImportStatus
	{
		public short Status { get; set; }
		public string Description { get; set; }
	}
}
