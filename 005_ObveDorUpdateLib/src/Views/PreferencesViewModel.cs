/*
 * Keeps a per-user flag that turns off update notifications, stored as a DWORD in the 32-bit view
 * of the current user's registry, and exposes it as a bindable property. Every read goes to the
 * registry. A write happens only when the value differs, and then raises PropertyChanged.
 */
using PropertyChanged;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System;
using System.Security.Principal;

namespace ObveDorUpdateLib.Views
{
    public class PreferencesViewModel : INotifyPropertyChanged
    {
        private const string UpdateRegistryKeyPath = @"SOFTWARE\Fennotor AS\TimeregV3\Update";
        private const string DisableUpdateNotificationValueName = "DisableUpdateNotification";

        /// <summary>
        /// Opens the update key in the current user's 32-bit view. The writable path creates the
        /// key when it is absent, while the read-only path returns null instead.
        /// </summary>
        private RegistryKey GetUserRootKey(bool writable)
        {
           
            RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
            RegistryKey subkey;
            if (writable){
                subkey = key.CreateSubKey(UpdateRegistryKeyPath);
            }else{
                subkey = key.OpenSubKey(UpdateRegistryKeyPath);
            }

            return subkey;
        }

        public bool DisableUpdateNotification {
            get {
                using (RegistryKey updateKey = GetUserRootKey( false ))
                {
                    // A missing key yields null here, so the getter falls through to false.
                    object value = updateKey?.GetValue(DisableUpdateNotificationValueName);
                    if(value != null){
                        if(value is int) {
                            return ((int)value) != 0;
                        }else{
                            int outInt;
                            // Values that are not integers are parsed from their text: "1" gives
                            // true, "0" gives false, and text that cannot be parsed gives false.
                            if(Int32.TryParse(value.ToString(), out outInt)){
                                return outInt != 0;
                            }
                        }
                    }
                }

                return false;
            }
            set{
                if (DisableUpdateNotification == value)
                    return; //No change

                using (RegistryKey updateKey = GetUserRootKey(true)){
                    updateKey.SetValue(DisableUpdateNotificationValueName, value ? 1 : 0);
                }

                // The value name passed here matches this property's name, so listeners are told
                // about the right property.
                OnPropertyChanged(DisableUpdateNotificationValueName);
            }
        }

      
         
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
