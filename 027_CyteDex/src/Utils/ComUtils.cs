/*
 * Creates a COM object from its ProgID and reports success through the return value instead of
 * throwing when the ProgID is not registered.
 */
using System;

namespace CyteDex.Utils
{
    class ComUtils
    {
        public static bool CreateObject(string progId, out object obj)
        {
            var com = Type.GetTypeFromProgID(progId);
            if (com == null)
            {
                obj = null;
                return false;
            }
            var comObject = Activator.CreateInstance(com);
            obj = comObject;
            return (comObject != null);
        }
    }
}
