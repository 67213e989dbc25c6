using System.Collections.Generic;
using Fennotor.Common.Utils.ObjectExtensions;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Interop.UniV3.Orders.OrderNumberProviders
{
	/// <summary>
	/// Builds order numbers by writing a sequence after the order's dim1 digits, checking each
	/// candidate against existing orders.
	/// </summary>
	public class ContractingOrderNumberProvider : IOrderNumberProvider
	{
		private readonly IUniClientConnection connection;

		public ContractingOrderNumberProvider(IUniClientConnection connection)
		{
			this.connection = connection;
		}

		private bool OrderNumberExists(int orderNo)
		{
			// Returns non-null only when some order already uses the number, on any dim1.
			return connection.GetSQL("SELECT 1 WHERE EXISTS(SELECT * FROM c..ORDRE WHERE Ordrenr = @1);", orderNo) != null;
		}

		/// <summary>
		/// Returns null when the header has no dim1 or when every candidate up to sequence 998 is
		/// taken.
		/// </summary>
		public int? GetOrderNo(IDictionary<string, object> orderHeader)
		{
			if (orderHeader.ContainsKey("dim1"))
			{
				// Throws if the dim1 value cannot be converted to an int.
				var dim1 = orderHeader["dim1"].To<int>();

				// Highest order number already stored for this dim1, or 0 if there is none.
				var orderNo = connection.GetSQL<int>("SELECT ISNULL(MAX(Ordrenr), 0) FROM c..ORDRE WHERE Dim1 = @1;", dim1);

				// If no orders exists with this dim1 and order-no does not exist (might be with another dim1, which is ok)
				// then allow using requested order-no in 'dim1'.
				if (orderNo == 0 && !OrderNumberExists(dim1))
				{
					return dim1;
				}

				// Compares decimal text, so only numbers that start with the dim1 digits carry on
				// the sequence.
				var s1 = dim1.ToString();
				var s2 = orderNo.ToString();
				// Example: dim1 12 and max 127 give seq 8; max 12 or 3400 give seq 1.
				var seq = s2.Length > s1.Length && s2.StartsWith(s1) ? s2.Substring(s1.Length).To<int>() + 1 : 1;

				// Sequence digits grow in length, so 12 with seq 9 gives 129 and seq 10 gives
				// 1210; the sequence stops at 998.
				while (seq < 999)
				{
					// Long dim1 values followed by sequence digits can go past Int32 range, and
					// the conversion then throws.
					var newOrderNo = $"{dim1}{seq}".To<int>();

					// check for duplicate orderno
					if (!OrderNumberExists(newOrderNo))
						return newOrderNo;

					seq++;
				}

				return null;
			}

			return null;
		}
	}
}
