using System;
using System.Collections.Generic;

namespace Fennotor.Interop.UniV3.Orders
{
	/// <summary>
	/// The order's head values by Uni field name, in the order they are set; Uni reads field names
	/// without regard to case.
	/// </summary>
	public class HeaderDictionary : Dictionary<string, object>
	{
		public HeaderDictionary() : base(StringComparer.OrdinalIgnoreCase)
		{
		}
	}
}
