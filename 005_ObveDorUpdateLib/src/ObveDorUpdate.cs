using ObveDorUpdateLib.Views;
using System.Runtime.InteropServices;

namespace ObveDorUpdateLib
{
    /// <summary>
    /// Exposes functionality of the ObveDorUpdate executable through a COM interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("29C32283-9CB4-4390-BA99-0FF0BF88E201")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObveDorUpdate
    {
        /// <summary>
        /// ShowDialog blocks until the window closes. If DialogResult was never set, the null
        /// result becomes false.
        /// </summary>
        public bool OpenPreferences()
        {
            PreferencesView view = new PreferencesView(new PreferencesViewModel());
            var result = view.ShowDialog();
            return result.GetValueOrDefault();
        }
    }
}
