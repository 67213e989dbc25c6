/*
 * Shows the outcome of the payroll update from the shared parameters. OnShowing picks a success or
 * error icon from the page resources and a matching status text from UpdateStatus, and reports
 * RecordUpdatedCount. Entering and leaving the page do nothing.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    public partial class FinishPage : IWizardPage
    {
        public FinishPage()
        {
            InitializeComponent();
        }

        public FinishPage(PayrollUpdateParameters parameters, StatusTracker statusTracker) : this()
        {
            Parameters = parameters;
            StatusTracker = statusTracker;
        }

        private PayrollUpdateParameters Parameters { get; }

        public StatusTracker StatusTracker { get; set; }

        public void OnEntering(PageDirection pageDirection, Func<bool> checkCancel)
        {
        }

        public void OnLeaving(PageDirection pageDirection, Func<bool> checkCancel)
        {
        }

        public void OnShowing()
        {
            var parameters = Parameters;

            imgStatus.Source = (ImageSource) (parameters.UpdateStatus ? Resources["IconSuccess"] : Resources["IconError"]);
            lblStatus.Content = parameters.UpdateStatus ? "Oppdateringen var vellykket!" : "Noe gikk galt!";
            // A count above 0 is shown as a number, for example 3 gives "3 …". A count of 0 or
            // less is replaced by the fixed word "Ingen".
            lblResult.Content = $"{(parameters.RecordUpdatedCount > 0 ? parameters.RecordUpdatedCount.ToString() : "Ingen")} lønnsdetaljer har blitt oppdatert.";
        }
    }
}
