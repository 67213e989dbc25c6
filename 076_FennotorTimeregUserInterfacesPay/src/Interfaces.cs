/*
 * Contract for wizard pages: the window calls OnLeaving, then OnEntering, on a worker thread with
 * the direction and a cancel check, then OnShowing.
 */
using System;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    public interface IWizardPage
    {
        StatusTracker StatusTracker { get; set; }
        void OnEntering(PageDirection pageDirection, Func<bool> checkCancel);
        void OnLeaving(PageDirection pageDirection, Func<bool> checkCancel);
        void OnShowing();
    }

    public enum PageDirection
    {
        None,
        Next,
        Back
    }
}
