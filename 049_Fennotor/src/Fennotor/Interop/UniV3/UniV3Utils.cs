/*
 * Reads version strings from a fixed key under HKEY_LOCAL_MACHINE, returning null when the key or
 * value is absent.
 */
using Microsoft.Win32;
using System;

namespace Fennotor.Interop.UniV3
{
    public static class UniV3Utils
    {
        /// <summary>
        /// The explicit Wow6432Node path makes 64-bit Windows read the 32-bit registry view.
        /// </summary>
        private const string KEYPATH_VERSION = @"SOFTWARE\Wow6432Node\Uni Micro\Uni32\Versjon";
        
        public static string GetModuleVersion(int moduleId)
        {
            var regKey = Registry.LocalMachine.OpenSubKey(KEYPATH_VERSION);
            if (regKey == null)
                return null;
            // The value name is M plus the module id; 4 reads M4.
            return (String)regKey.GetValue("M" + moduleId, null);   
        }
        
        /// <summary>
        /// Returns the first listed name that has a value, trying M4, then M2, then M1 when no
        /// names are given.
        /// </summary>
        public static string GetVersion(String[] valueNames = null)   
        {
            var regKey = Registry.LocalMachine.OpenSubKey(KEYPATH_VERSION);
            if (regKey == null)
                return null;
            String[] defaultValueNames = new String[] { "M4", "M2", "M1" };

            if (valueNames == null)
            {
                valueNames = defaultValueNames;
            }

            foreach(String valueName in valueNames) 
            {      
                object value = regKey.GetValue(valueName, null);
                if (value != null)
                {
                    return (String) value;
                }
                
            }
            return null;
        }
    
    }
}
