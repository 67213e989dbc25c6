/*
 * Shows WPF message boxes for the UI layer, one with only an OK button and one that asks for a
 * choice.
 */
using System.Windows;
using Fennotor.Timereg.UI.Services;

namespace Fennotor.Timereg.Gui
{
    class MessageBoxService : IMessageBoxService
    {
        public void MessageBox(string message, string caption, MessageBoxImage icon)
        {
            System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OK, icon);
        }

        public bool OkCancelPrompt(string message, string caption, MessageBoxImage icon)
        {
            // Choosing Cancel or closing the box both give false.
            return System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OKCancel, icon) == MessageBoxResult.OK;
        }
    }
}
