// Compile/run stand-in for Telerik UI for WPF (Progress Telerik's product), written for this project.
// The ribbon parts rest on plain WPF bases and keep only the properties the project sets.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadRibbonWindow : Window
    {
    }

    /// <summary>Holds the ribbon's tabs.</summary>
    public class RadRibbonView : ItemsControl
    {
        public string ApplicationName { get; set; }
    }

    /// <summary>Holds a tab's groups, under its Header.</summary>
    public class RadRibbonTab : HeaderedItemsControl
    {
    }

    /// <summary>Holds a group's buttons, under its Header.</summary>
    public class RadRibbonGroup : HeaderedItemsControl
    {
    }

    public class RadRibbonButton : Button
    {
        public string Text { get; set; }
    }

    public class RadToggleButton : ToggleButton
    {
    }

    public class RadRibbonToggleButton : RadToggleButton
    {
        public string Text { get; set; }
    }
}
