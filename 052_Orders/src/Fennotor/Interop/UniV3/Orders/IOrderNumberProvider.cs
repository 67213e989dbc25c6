using System.Collections.Generic;

namespace Fennotor.Interop.UniV3.Orders
{
    /// <summary>
    /// Implementations return null when they cannot choose a number themselves.
    /// </summary>
    public interface IOrderNumberProvider
    {
        /// <summary>
        /// Provides a new OrderNo, or null when none can be provided.
        /// </summary>
        int? GetOrderNo(IDictionary<string, object> orderHeader);
    }
}
