/*
 * Window for one order's hour activity inclusion data, whose state lives in the injected view
 * model set as data context. OrderNo is passed through to that model, and the two command handlers
 * either refresh the model or close the window.
 */
using System.Windows;
using System.Windows.Input;

namespace Fennotor.Timereg.UI.Views
{
    /// <summary>
    /// Interaction logic for OrderHourActivityInclusionView.xaml
    /// </summary>
    public partial class OrderHourActivityInclusionView
    {
        private readonly OrderHourActivityInclusionViewModel viewModel;


        public OrderHourActivityInclusionView(OrderHourActivityInclusionViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponent();
            DataContext = this.viewModel;
        }

        /// <summary>
        /// No backing field: get and set go straight to the view model, so the value lives only
        /// there.
        /// </summary>
        public int OrderNo
        {
            get { return viewModel.OrderNo; }
            set { viewModel.OrderNo = value; }
        }

        private void RefreshCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Reloading is left entirely to the view model.
            viewModel.Refresh();
        }

        private void ExitCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }
    }
}
