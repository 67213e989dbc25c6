/*
 * Passes progress from wizard pages to subscribers. Each method raises its event on the caller's
 * thread and does nothing when no handler is attached. Because pages call it from the page-change
 * worker, the window's handlers hand the work to the dispatcher.
 */
using System;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    public class StatusTracker
    {
        public bool Cancel { get; set; }

        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler ProgressShown;
        public event EventHandler ProgressHidden;

        public void ShowProgress()
        {
            if (ProgressShown != null)
                ProgressShown(this, new EventArgs());
        }

        public void HideProgress()
        {
            if (ProgressHidden != null)
                ProgressHidden(this, new EventArgs());
        }

        public void SetProgress(string text, double current, double total)
        {
            if (Progress != null)
                Progress(this, new ProgressEventArgs(text, current, total));
        }
    }
}
