/*
 * WPF window code-behind that binds itself to the view model it is given, opens modally through
 * ShowView, and reloads the plugins when the Refresh command runs.
 */
using System.Windows;
using System.Windows.Input;
using Fennotor.Timereg.UI;

namespace MobileWorker.UniPlugins.UI.Views
{
    public partial class UniPluginsMainView : IView
    {
        private readonly UniPluginsMainViewModel _viewModel;

        public UniPluginsMainView(UniPluginsMainViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            DataContext = _viewModel;
        }

        #region IView Members

        public bool ShowView()
        {
            // A null dialog result counts as not confirmed.
            return ShowDialog() ?? false;
        }

        #endregion

        private void Refresh_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _viewModel.Refresh();
        }
    }
}
