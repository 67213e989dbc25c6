/*
 * Modal dialog for creating or editing a single period lock. The two static entry points wrap the
 * record in an EditRecordViewModel flagged as new or existing, show the window, and report whether
 * the user saved. The view model is the data context, so bindings and the Save and FindEmployee
 * command handlers all act on it. Window size and position are read from the user's GSettings
 * entry in the constructor and written back on closing. Saving delegates to the view model; a
 * ValidationErrorException keeps the dialog open with a message.
 */
using Fennotor.Common.Exceptions;
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.WPF;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    /// <summary>
    /// Interaction logic for EditRecordWindow.xaml
    /// </summary>
    public partial class EditRecordWindow : Window
    {

        private readonly IUniClientConnection connection;
        private GSSetting gsSubWindowPreferences;
        readonly GSRoot UserGS;
        private readonly EditRecordViewModel viewModel;

        private readonly GSCategory WindowGSC;

        /// <summary>
        /// Opens a new EditRecordWindow to create a new PeriodLockRecord. Any unsaved changed to the specified PeriodLockRecord are lost.
        /// </summary>
        public static bool CreateNewRecord(IUniClientConnection connection, PeriodLockRecord record)
        {
            EditRecordViewModel viewModel = new EditRecordViewModel(connection, record)
            {
                IsNew = true
            };
            EditRecordWindow window = new EditRecordWindow(connection, viewModel);

            // ShowDialog returns bool?, and a close without saving yields false or null; both map
            // to false.
            return (window.ShowDialog() == true);
        }

        /// <summary>
        /// Opens a new EditRecordWindow with a pre-loaded record. Any unsaved changes to the specified PeriodLockRecord are lost.
        /// </summary>
        public static bool EditRecord(IUniClientConnection connection, PeriodLockRecord record)
        {
            EditRecordViewModel viewModel = new EditRecordViewModel(connection, record)
            {
                IsNew = false
            };
            EditRecordWindow window = new EditRecordWindow(connection, viewModel);

            return (window.ShowDialog() == true);
        }

        #region Constructor

        /// <summary>
        /// Opens a new EditRecordWindow
        /// </summary>
        /// <param name="connection">A connection to a UNI WH instance.</param>
        /// <param name="viewModel">The view model of the record that will be edited.</param>
        public EditRecordWindow(IUniClientConnection connection, EditRecordViewModel viewModel)
        {
            this.connection = connection;
            this.viewModel = viewModel;
            InitializeComponent();
            this.DataContext = viewModel;

            // Getting user settings
            UserGS = new GSRoot(connection, true);
            WindowGSC = UserGS["PeriodLocking_SubWindow"];
            gsSubWindowPreferences = WindowGSC["WindowPreferences_SubWindow"];

            // Only a non-null result is applied; otherwise the window keeps its XAML size and
            // position.
            WindowPreferences preferences = SerializeUtils.FromXmlString<WindowPreferences>(gsSubWindowPreferences.Get());
            if (preferences != null)
            {
                preferences.Apply(this);
            }
        }

        #endregion 

        /// <summary>
        /// Saves Window preferences
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Window_Closing(object sender, CancelEventArgs e)
        {
            // Storing does not depend on DialogResult, so the layout is saved whether or not the
            // record was.
            WindowPreferences preferences = new WindowPreferences(this);
            preferences.Store(this);
            gsSubWindowPreferences.Set(SerializeUtils.ToXmlString(preferences));
        }

        private string FindEmployee()
        {
            return FindSomething("ComSearchtl_Employee", "");
        }

        /// <summary>
        /// Opens the search dialog anchored at the screen position of the focused element. It
        /// returns the chosen value as a string, or null when the user cancels or the search fails;
        /// a failure also shows its message.
        /// </summary>
        private string FindSomething(string layoutName, string returnColumn, string searchfor = "", List<string> fixedFilters = null)
        {
            try
            {
                // Show search window
                var window = new Interop.UniV3.SearchGUI.UniSmartSearch(connection, layoutName);

                // PointToScreen gives doubles, which are truncated to ints for the search window's
                // drawing point.
                System.Windows.Point loc_point = (FocusManager.GetFocusedElement(this) as System.Windows.Media.Visual).PointToScreen(new System.Windows.Point(0, 0));
                System.Drawing.Point relative_point = new System.Drawing.Point((int)loc_point.X, (int)loc_point.Y);

                return (string)window.Show(searchfor, relative_point);
            }
            catch (UserCancelledException)
            {
                // Cancelling is a normal outcome, so it returns null without showing a message.
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void FindEmployeeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
            string returnValue = FindEmployee();
            if (returnValue == null)
            {
                return;
            }
            // The selected value is parsed as an int and becomes the employee number on the view
            // model.
            viewModel.EmployeeRef = Int32.Parse(returnValue);
            
        }

        // Confirm button handlers
        private void SaveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // DialogResult is set only after Save returns, and setting it closes the modal window.
            // A failed validation therefore leaves the dialog open for correction.
            try
            {
                viewModel.Save();
                DialogResult = true;
            }
            catch (ValidationErrorException)
            {
                MessageBox.Show("Informasjonen er ikke gyldig. Vennligst korriger feilen og prøv igjen.", "Valideringsfeil", MessageBoxButton.OK);
            }
        }


        /// <summary>
        /// Each date change rebuilds both blackout ranges, so To cannot fall before From and From
        /// cannot fall after To. For example, From 10 March blacks out every To date up to 9 March.
        /// Clearing first stops old ranges from accumulating.
        /// </summary>
        private void SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            ToPicker.BlackoutDates.Clear();
            ToPicker.BlackoutDates.Add(new CalendarDateRange(DateTime.MinValue, viewModel.FromDate.AddDays(-1)));
            FromPicker.BlackoutDates.Clear();
            FromPicker.BlackoutDates.Add(new CalendarDateRange(viewModel.ToDate.AddDays(1), DateTime.MaxValue));
        }

        private void SaveCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The Save command follows the view model's CanSave flag.
            e.CanExecute = viewModel.CanSave;
        }

        private void FindEmployeeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Employee search is enabled only when the view model reports IsEmployee.
            e.CanExecute = viewModel.IsEmployee;
        }
    }
}
