namespace Fennotor.Interop.UniV3.Orders
{
	/// <summary>
	/// Raised when an existing order cannot be locked for editing.
	/// </summary>
	public class SyncCreateFailedUniOrderException : UniOrderException
	{
		public SyncCreateFailedUniOrderException(int orderNo) : base("Could not lock order " + orderNo + " for editing.") {}
	}
}
