using System.Collections.Generic;

namespace Fennotor.Interop.UniV3.Orders
{
	/// <summary>
	/// The order's head values by Uni field name, in the order they are set.
	/// </summary>
	public class HeaderDictionary : Dictionary<string, object>
	{
	}
}
