/*
 * Reads an update-available flag from the current user's 32-bit registry view and returns it as a
 * boolean to COM callers; a missing key, missing value or unparsable value all mean no update.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace BTimUpdateLib
{
    [Guid("91A938C3-1D49-4441-84CF-678CFF1D4DCF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class BTimUpdate
    {
        public bool GetIsUpdateAvailable()
        {
            RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
            RegistryKey updateKey = key.OpenSubKey(@"SOFTWARE\Fennotor AS\Update");
            // A missing key is treated as no update rather than an error.
            if (updateKey == null)
                return false;

            object value = updateKey.GetValue("IsUpdateAvailable");
            if (value == null)
                return false;

            // DWORD values arrive as int, so any nonzero number means true.
            if (value is int)
                return (int)value != 0;

            int result;
            // Other value types are parsed from their text: "1" gives true, while "0" and "yes"
            // give false.
            if (int.TryParse(value.ToString(), out result))
                return result != 0;
            else
                return false;
        }
    }
}
