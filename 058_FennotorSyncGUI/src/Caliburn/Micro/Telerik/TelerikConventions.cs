using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Caliburn.Micro.Telerik
{
    /// <summary>
	/// Provides additional View conventions for Telerik controls.
	/// </summary>
	public static class TelerikConventions
    {
		/// <summary>
		/// Adds and modifies the standard conventions to accomodate Telerik controls.
		/// </summary>
		public static void Install () {
            // Lets Caliburn bind Telerik data controls by name through ItemsSource, updating on
            // SourceChanged.
            ConventionManager.AddElementConvention<DataControl>(DataControl.ItemsSourceProperty, "ItemsSource", "SourceChanged");
		}
	}
}
