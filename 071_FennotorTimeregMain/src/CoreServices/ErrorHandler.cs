/*
 * Reports an error by building a new error view from the view factory on every call and passing it
 * the message and exception.
 */
using System;
using Fennotor.Timereg.UI;
using Fennotor.Timereg.UI.Views;

namespace Fennotor.Timereg.Main.CoreServices
{
    class ErrorHandler : IErrorHandler
    {
        private readonly IViewFactory<IErrorView> errorViewFactory;

        public ErrorHandler(IViewFactory<IErrorView> errorViewFactory)
        {
            this.errorViewFactory = errorViewFactory;
        }

        public void Handle(string errorMessage, Exception exception)
        {
            errorViewFactory.CreateView().ShowView(errorMessage, exception);
        }
    }
}
