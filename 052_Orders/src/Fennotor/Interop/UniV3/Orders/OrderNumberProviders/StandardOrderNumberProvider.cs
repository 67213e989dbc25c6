/*
 * Proposes an order number by reusing the header's dim1 value, checking through the injected
 * connection that the value is free. Callers get null when the header has no dim1 or the value is
 * already in use.
 */
using System.Collections.Generic;
using Fennotor.Common.Utils.ObjectExtensions;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Interop.UniV3.Orders.OrderNumberProviders
{
    /// <summary>
    /// Tries to obtain an @ORDRENR from the @DIM1 field if that number is not yet in use.
    /// </summary>
    /// <see cref="IUniClientConnection"/>
    public class StandardOrderNumberProvider : IOrderNumberProvider
    {
        private readonly IUniClientConnection connection;

        public StandardOrderNumberProvider(IUniClientConnection connection)
        {
            this.connection = connection;
        }

        private bool OrderNumberExists(int orderNo)
        {
            // A non-null result is taken to mean a row was found, so the number is taken.
            return connection.GetSQL("SELECT 1 WHERE EXISTS(SELECT * FROM c..ORDRE WHERE Ordrenr = @1);", orderNo) != null;
        }

        public int? GetOrderNo(IDictionary<string, object> orderHeader)
        {
            if (orderHeader.ContainsKey("dim1"))
            {
                var orderNumber = orderHeader["dim1"].To<int>();

                // ISNULL turns "no order with this Dim1" into 0. For example, dim1 500 is returned
                // only if no order has Dim1 500 and none is numbered 500.
                if (connection.GetSQL<int>("SELECT ISNULL(MAX(Ordrenr), 0) FROM c..ORDRE WHERE Dim1 = @1;", orderNumber) == 0
                    && !OrderNumberExists(orderNumber))
                {
                    return orderNumber;
                }
            }

            return null;
        }
    }
}
