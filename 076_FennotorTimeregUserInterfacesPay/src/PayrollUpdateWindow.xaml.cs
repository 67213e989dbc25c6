/*
 * Dialog that runs a four-page wizard in a frame. Each page change runs on a BackgroundWorker:
 * DoWork calls OnLeaving on the old page and OnEntering on the new one. RunWorkerCompleted then
 * sets the buttons, calls OnShowing and navigates on the UI thread. StatusTracker events raised by
 * the pages on the worker thread are passed to the dispatcher to drive the progress bar. Closing
 * during a change asks for confirmation, cancels the worker and lets a one-second timer close the
 * window once the worker is idle.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    /// <summary>
    /// Interaction logic for PayrollUpdateWindow.xaml
    /// </summary>
    public partial class PayrollUpdateWindow : Window
    {
        /// <summary>
        /// Runs only after a confirmed cancel; Window_Closing also reads its enabled state.
        /// </summary>
        readonly DispatcherTimer CloseTimer;
        /// <summary>
        /// A single worker allows only one page change at a time, because ChangePage drops requests
        /// while it is busy.
        /// </summary>
        readonly BackgroundWorker PageChangeWorker;
        readonly StatusTracker StatusTracker;
        /// <summary>
        /// -1 means no page is shown yet. DoWork writes it on the worker thread and the UI thread
        /// reads it.
        /// </summary>
        int CurrentPage;
        /// <summary>
        /// Lowest index that Back can reach.
        /// </summary>
        int MinimumPage;

        public PayrollUpdateWindow(PayrollUpdateParameters parameters)
        {
            try
            {
                InitializeComponent();
                if (parameters != null)
                    Parameters = parameters;
                else
                    Parameters = new PayrollUpdateParameters();

                StatusTracker = new StatusTracker();
                StatusTracker.Progress += StatusTracker_Progress;
                StatusTracker.ProgressShown += StatusTracker_ProgressShown;
                StatusTracker.ProgressHidden += StatusTracker_ProgressHidden;

                // The order of this array is the wizard order; the last entry is the page where
                // the Cancel button turns into "Lukk".
                Pages = new Page[]
                {
                    new EmployeePage(Parameters, StatusTracker),
                    new PayrollDefaultsPage(Parameters, StatusTracker),
                    new PayrollPage(Parameters, StatusTracker),
                    new FinishPage(Parameters, StatusTracker)
                };

                MinimumPage = 0;
                // Starting at -1 makes the first ChangePage(MinimumPage) count as Next (for
                // example 1 > -1), so forward-only page logic runs on first show.
                CurrentPage = -1;

                PageChangeWorker = new BackgroundWorker();
                PageChangeWorker.DoWork += PageChangeWorker_DoWork;
                PageChangeWorker.RunWorkerCompleted += PageChangeWorker_RunWorkerCompleted;
                // Needed for CancelAsync in Window_Closing; without it CancelAsync throws
                // InvalidOperationException.
                PageChangeWorker.WorkerSupportsCancellation = true;

                CloseTimer = new DispatcherTimer();
                CloseTimer.Tick += CloseTimer_Tick;
                CloseTimer.Interval = TimeSpan.FromSeconds(1);

            }
            catch (Exception ex)
            {
                // Construction errors are shown and not rethrown.
                System.Windows.MessageBox.Show("PayrollUpdateWindow\n" + ex.Message);
            }
        }

        PayrollUpdateParameters Parameters { get; }
        Page[] Pages { get; }


        /// <summary>
        /// Waits until the worker is idle. Stopping the timer before Close means Window_Closing
        /// sees it disabled and the worker idle, so it lets the close through.
        /// </summary>
        void CloseTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (PageChangeWorker.IsBusy)
                    return;

                CloseTimer.Stop();
                Close();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("CloseTimer_Tick " + ex.Message);
            }
        }

        /// <summary>
        /// Raised on the UI thread, because the worker was started from it.
        /// </summary>
        void PageChangeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancelled change leaves the buttons and the shown page as they were.
                if (e.Cancelled)
                    return;

                var iPage = (IWizardPage)e.Result;
                // With four pages and MinimumPage 0, CurrentPage 2 enables both buttons, and
                // CurrentPage 3 disables both and relabels Cancel, so the last page cannot be left
                // with Back.
                btnNext.IsEnabled = CurrentPage < Pages.Length - 1;
                btnBack.IsEnabled = CurrentPage > MinimumPage && CurrentPage < Pages.Length - 1;
                if (CurrentPage == Pages.Length - 1)
                    btnCancel.Content = "Lukk";

                // OnShowing runs before Navigate, so the page's data binding is set when the frame
                // shows it.
                iPage.OnShowing();
                frameMain.Navigate(iPage);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : PageChangeWorker_RunWorkerCompleted \n" + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the pages' OnLeaving and OnEntering run off the UI
        /// thread.
        /// </summary>
        void PageChangeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int newPageIndex = (int)e.Argument;
                // Out-of-range indexes end quietly with no Result; the enabled states of Next and
                // Back keep normal requests inside the range.
                if (newPageIndex < 0)
                    return;
                if (newPageIndex >= Pages.Length)
                    return;

                var pageDirection = PageDirection.None;
                // An equal index gives None, and PayrollPage's hooks do nothing for None.
                if (newPageIndex > CurrentPage)
                    pageDirection = PageDirection.Next;
                else if (newPageIndex < CurrentPage)
                    pageDirection = PageDirection.Back;

                var oldPage = CurrentPage < 0 ? null : Pages[CurrentPage];
                var newPage = Pages[newPageIndex];

                var bw = (BackgroundWorker)sender;
                // Lets the page hooks poll the same flag that CancelAsync sets.
                Func<bool> checkCancel = () => bw.CancellationPending;

                // Checked between steps, so a cancel stops before the next hook. Setting e.Cancel
                // makes the completion handler see Cancelled.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (oldPage is IWizardPage)
                    (oldPage as IWizardPage).OnLeaving(pageDirection, checkCancel);

                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (newPage is IWizardPage)
                    (newPage as IWizardPage).OnEntering(pageDirection, checkCancel);

                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // CurrentPage moves only after the hooks have run, so a cancelled or failed change
                // leaves the index on the page that is still shown.
                CurrentPage = newPageIndex;
                // Passed to the completion handler, which casts it to IWizardPage.
                e.Result = newPage;
            }
            catch (Exception ex)
            {
                // Exceptions from the hooks, such as OnLeaving's rethrow, end up here, and then
                // CurrentPage has not moved and e.Result is still null.
                System.Windows.MessageBox.Show("PayrollUpdateWindow : PageChangeWorker_DoWork \n" + ex.Message);
            }
        }

        void SetProgressVisible(bool visible)
        {
            try
            {
                // Hidden keeps the controls' layout space, unlike Collapsed.
                var visibility = visible ? Visibility.Visible : Visibility.Hidden;
                ProgressBar.Visibility = visibility;
                ProgressText.Visibility = visibility;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : SetProgressVisible \n" + ex.Message);
            }
        }

        void SetProgress(string text, double current, double total)
        {
            try
            {
                // Null text leaves the label unchanged. Maximum is set before Value so that, say,
                // 5 of 10 is not clamped to an older, smaller maximum.
                if (text != null)
                    ProgressText.Content = text;
                ProgressBar.Maximum = total;
                ProgressBar.Value = current;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : SetProgress \n" + ex.Message);
            }
        }

        void StatusTracker_ProgressHidden(object sender, EventArgs e)
        {
            try
            {
                // Tracker events arrive on the worker thread; BeginInvoke queues the UI update on
                // the dispatcher without blocking the worker.
                Dispatcher.BeginInvoke((Action)(() => SetProgressVisible(false)));
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : StatusTracker_ProgressHidden \n" + ex.Message);
            }

        }

        void StatusTracker_ProgressShown(object sender, EventArgs e)
        {
            try
            {
                Dispatcher.BeginInvoke((Action)(() => SetProgressVisible(true)));
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : StatusTracker_ProgressShown \n" + ex.Message);
            }
        }

        void StatusTracker_Progress(object sender, ProgressEventArgs e)
        {
            try
            {
                // Each SetProgress call creates a new ProgressEventArgs, so the captured e stays
                // unchanged until the queued call runs.
                Dispatcher.BeginInvoke((Action)(() => SetProgress(e.Text, e.Current, e.Total)));
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : StatusTracker_Progress \n" + ex.Message);
            }

        }

        /// <summary>
        /// A request made while a change is running is dropped; for example, a double-click on Next
        /// moves only one page.
        /// </summary>
        void ChangePage(int pageIndex)
        {
            try
            {
                if (PageChangeWorker.IsBusy)
                    return;

                PageChangeWorker.RunWorkerAsync(pageIndex);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : ChangePage \n" + ex.Message);
            }

        }
        /// <summary>
        /// Works from CurrentPage, so a click made before the current change has finished uses the
        /// old index; None requests the same page again.
        /// </summary>
        void ChangePage(PageDirection pageDirection)
        {
            try
            {
                var newPageIndex = CurrentPage;
                switch (pageDirection)
                {
                    case PageDirection.Next:
                        newPageIndex++;
                        break;
                    case PageDirection.Back:
                        newPageIndex--;
                        break;
                }

                ChangePage(newPageIndex);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : ChangePage \n" + ex.Message);
            }

        }

        void btnNext_Click(object sender, RoutedEventArgs e)
        {
            ChangePage(PageDirection.Next);
        }

        void btnBack_Click(object sender, RoutedEventArgs e)
        {
            ChangePage(PageDirection.Back);
        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // When the caller has already chosen employees, page 0 is skipped and Back can no
                // longer reach it.
                if (Parameters.SelectedEmployees != null)
                    MinimumPage = 1;

                // Only starts the worker, so the icon code below runs while the first page is
                // still being prepared.
                ChangePage(MinimumPage);

                dynamic uiconmanager = Activator.CreateInstance(Type.GetTypeFromProgID("uiconmanagerlib.uiconmanager"));
                var hWnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
                uiconmanager.SetIcon(hWnd, "TIMEREG");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : Window_Loaded \n" + ex.Message);
            }
        }

        /// <summary>
        /// With no change running, closing goes ahead. During a change the close is always refused
        /// first. On Yes the worker is cancelled and the timer closes the window later; on No the
        /// change continues. While the timer runs, a further close request is not stopped.
        /// </summary>
        void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (CloseTimer.IsEnabled)
                    return;

                if (PageChangeWorker.IsBusy)
                {
                    e.Cancel = true;
                    if (MessageBox.Show("Ønsker du å avbryte?", "Spørsmål", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                        return;

                    PageChangeWorker.CancelAsync();
                    CloseTimer.Start();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("PayrollUpdateWindow : Window_Closing \n" + ex.Message);
            }

        }
    }
}
