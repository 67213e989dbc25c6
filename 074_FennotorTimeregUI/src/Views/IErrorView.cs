/*
 * Extends IView to show an error message alongside its exception.
 */
using System;

namespace Fennotor.Timereg.UI.Views
{
    public interface IErrorView : IView
    {
        void ShowView(string errorMessage, Exception exception);
    }
}
