/*
 * Teaches Caliburn.Micro to bind Telerik DataControl elements through ItemsSource and to trigger
 * actions on SourceChanged.
 */
using Caliburn.Micro;
using Telerik.Windows.Controls;

namespace Caliburn.Micro.Telerik
{
    public static class TelerikConventions
    {
        /// <summary>
        /// Call once at startup, before any views are bound.
        /// </summary>
        public static void Install()
        {
            ConventionManager.AddElementConvention<DataControl>(
                DataControl.ItemsSourceProperty,
                "ItemsSource",
                "SourceChanged");
        }
    }
}
