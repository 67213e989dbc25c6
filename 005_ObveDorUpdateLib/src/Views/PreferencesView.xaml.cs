/*
 * A WPF window for editing preferences that builds its XAML content, then uses the given view
 * model as its data context for bindings.
 */
using System.Windows;

namespace ObveDorUpdateLib.Views
{
    /// <summary>
    /// Interaction logic for PreferencesView.xaml
    /// </summary>
    public partial class PreferencesView : Window
    {
        private readonly PreferencesViewModel viewModel;

        public PreferencesView(PreferencesViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponent();
            this.DataContext = this.viewModel;
        }
    }
}
