/*
 * Bindable state for the error window: the message, the exception and whether details are shown.
 * Each setter returns early on an unchanged value, so PropertyChanged is raised only for real
 * changes.
 */
using System;
using System.ComponentModel;

namespace Fennotor.Timereg.UI.Views
{
    public class ErrorViewModel : INotifyPropertyChanged
    {
        private string errorMessage;
        private Exception exception;
        private bool isDetailsVisible;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                // Ordinal comparison, so a change in case counts as a change. Two nulls count as
                // equal.
                if (string.Equals(errorMessage, value, StringComparison.Ordinal))
                {
                    return;
                }
                errorMessage = value;
                OnPropertyChanged(PropertyChangedArgs.ErrorMessage);
            }
        }

        public Exception Exception
        {
            get
            {
                return exception;
            }
            set
            {
                if (object.Equals(exception, value))
                {
                    return;
                }
                exception = value;
                // DetailsText has no field and is computed from Exception, so a new Exception must
                // also announce DetailsText or bound details text would stay stale.
                OnPropertyChanged(PropertyChangedArgs.DetailsText);
                OnPropertyChanged(PropertyChangedArgs.Exception);
            }
        }

        public bool IsDetailsVisible
        {
            get
            {
                return isDetailsVisible;
            }
            set
            {
                // The early return also means setting the same visibility twice raises no event.
                if (isDetailsVisible == value)
                {
                    return;
                }
                isDetailsVisible = value;
                OnPropertyChanged(PropertyChangedArgs.IsDetailsVisible);
            }
        }

        public string DetailsText
        {
            get
            {
                // Needs Exception to be set: while it is null, this getter throws
                // NullReferenceException instead of returning text.
                return Exception.ToString();
            }
        }

        public ErrorViewModel()
        {
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The local copy means a handler removed after the null check cannot cause a call on
            // null.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
