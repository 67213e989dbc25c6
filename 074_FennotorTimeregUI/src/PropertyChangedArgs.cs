/*
 * Shared, read-only PropertyChangedEventArgs that the UI view models raise, so no new event args
 * are created on each change.
 */
using System.ComponentModel;

namespace Fennotor.Timereg.UI
{
    internal static class PropertyChangedArgs
    {
        /// <summary>
        /// Each string must match its property's name exactly, because bindings refresh only on the
        /// name they listen for.
        /// </summary>
        internal static readonly PropertyChangedEventArgs DetailsText = new PropertyChangedEventArgs("DetailsText");
        internal static readonly PropertyChangedEventArgs ErrorMessage = new PropertyChangedEventArgs("ErrorMessage");
        internal static readonly PropertyChangedEventArgs Exception = new PropertyChangedEventArgs("Exception");
        internal static readonly PropertyChangedEventArgs IsDetailsVisible = new PropertyChangedEventArgs("IsDetailsVisible");
        internal static readonly PropertyChangedEventArgs IsIncluded = new PropertyChangedEventArgs("IsIncluded");
        internal static readonly PropertyChangedEventArgs Items = new PropertyChangedEventArgs("Items");
        internal static readonly PropertyChangedEventArgs OrderNo = new PropertyChangedEventArgs("OrderNo");
    }
}
