/*
 * Creates a COM object from a ProgID and returns whether a non-null object came back.
 */
using System.Data.SqlClient;

namespace Fennotor.Interop.UniV3.UserConnections.Utils
{
    class ComUtils
    {
        public static bool CreateObject(string progId, out object obj)
        {
            obj = MobileWorker.ComInterop.ComInterop.CreateObject(progId);
            return obj != null;
        }
    }
}
