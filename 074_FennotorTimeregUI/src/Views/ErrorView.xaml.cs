/*
 * Modal WPF error window whose data context is the injected view model. ShowView fills in that
 * model and then blocks.
 */
using System;
using System.Windows;

namespace Fennotor.Timereg.UI.Views
{
    /// <summary>
    /// Interaction logic for ErrorView.xaml
    /// </summary>
    public partial class ErrorView : Window, IErrorView
    {
        private readonly ErrorViewModel viewModel;

        public ErrorView(ErrorViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponent();
            DataContext = this.viewModel;
        }

        public void ShowView(string errorMessage, Exception exception)
        {
            // Set before ShowDialog so the window opens with these values. ShowDialog returns only
            // when the window closes.
            viewModel.ErrorMessage = errorMessage;
            viewModel.Exception = exception;
            ShowDialog();
        }
    }
}
