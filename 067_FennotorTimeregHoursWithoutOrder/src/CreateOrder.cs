/*
 * Empty public class with no members; nothing here creates or changes data.
 */
using Fennotor.Interop.UniV3.Orders;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.HoursWithoutOrder
{
    public class CreateOrder
    {
    }
}
