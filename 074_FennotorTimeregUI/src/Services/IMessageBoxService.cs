/*
 * Shows messages with a caption and icon, either as a plain message or as an OK/Cancel prompt that
 * returns a bool.
 */
using System.Windows;

namespace Fennotor.Timereg.UI.Services
{
    public interface IMessageBoxService
    {
        void MessageBox(string message, string caption, MessageBoxImage icon);
        bool OkCancelPrompt(string message, string caption, MessageBoxImage icon);
    }
}
