/*
 * Carries one progress update, made up of status text and current and total counts, from
 * StatusTracker.SetProgress to the window's progress bar.
 */
using System;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(string text, double current, double total)
        {
            Text = text;
            Current = current;
            Total = total;
        }

        public string Text { get; set; }
        public double Current { get; set; }
        public double Total { get; set; }
    }
}
