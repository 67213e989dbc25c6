/*
 * Creates a COM object from its ProgID and reports failure as false with a null object instead of
 * throwing.
 */
using System;

namespace EvmeRio.Utils
{
    internal class ComUtils
    {
        public static Boolean CreateObject(String progId, out object obj)
        {
            var type = Type.GetTypeFromProgID(progId);
            // Type.GetTypeFromProgID returns null for an unregistered ProgID, so Activator is
            // skipped.
            var objByProgId = type == null ? null : Activator.CreateInstance(type);

            if (objByProgId == null)
            {
                obj = null;
                return false;
            }

            obj = objByProgId;
            return true;
        }
    }
}
