/*
 * Main window that lists period locks in an Xceed grid, fed through a DataGridCollectionViewSource
 * bound to the view model's Records. The add, edit and delete commands open EditRecordWindow or
 * ask for confirmation, then update the view model and write an MSLog entry. Window layout, the
 * grouping and filter toggles, and the grid settings are loaded from GSettings once the window has
 * loaded. They are saved back as one XML value when it closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Common.Utils.WPF;
using Xceed.Wpf.DataGrid;
using Fennotor.Common.Utils;
using Telerik.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.DataGrid.Settings;
using Fennotor.Common.Utils.MSLog;
using Omu.ValueInjecter;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Because this field is static, each new MainWindow replaces the logger used by WriteLog
        /// in every instance.
        /// </summary>
        public static MSLog Log;
        private readonly DataGridCollectionViewSource collectionViewSource;
        private readonly IUniClientConnection Connection;
        private GSSetting gsMainWindowColumns;

        // GSSettings values
        private GSSetting gsMainWindowPreferences;
        readonly GSRoot UserGS;
        private readonly MainViewModel viewModel;

        private readonly GSCategory WindowGSC;

        /// <summary>
        /// Opens a new MainWindow
        /// </summary>
        /// <param name="connection">A connection to a UNI WH instance.</param>
        public MainWindow(IUniClientConnection connection)
        {
            


            // Setup viewmodel
            viewModel = new MainViewModel(connection);

            //Setup connection
            Connection = connection;

            // Load control
            InitializeComponent();
            this.DataContext = viewModel;

            // Load user settings
            UserGS = new GSRoot(connection, true);
            WindowGSC = UserGS["PeriodLocking_Main"];
            gsMainWindowPreferences = WindowGSC["WindowPreferences_Main"];
            gsMainWindowColumns = WindowGSC["WindowColumns_Main"];
            
            Log = new MSLog(connection, 11000, "1.0");

            // Getting a reference to the DataGridCollectionViewSource from the XAML resources
            collectionViewSource = this.Resources["DataGridCollectionViewSource"] as DataGridCollectionViewSource;
            // The AppliesTo item property gets a converter, so the grid shows display text such as
            // "Alle" or "Ansatt" instead of the enum value.
            if (collectionViewSource != null)
            {
                collectionViewSource.ItemProperties.Add(new DataGridItemProperty { Name = "AppliesTo", Converter = new AppliesToDisplayValueConverter() });
            }

            

            // Binding
            BindingOperations.SetBinding(collectionViewSource, DataGridCollectionViewSource.SourceProperty, new Binding("Records"));
        }

        // Window event handlers
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Saved settings are applied once the window has loaded, and only then are the records
            // fetched.
            LoadSettings();
            viewModel.Refresh();
        }
        
        /// <summary>
        /// Loads preferences for user from GSettings
        /// </summary>
        private void LoadSettings()
        {
            string gsMwv = gsMainWindowPreferences.Get();
            // An empty stored value means nothing has been saved yet, so the XAML defaults stay.
            if (gsMwv.Length > 0)
            {
                PeriodLockPreferences preferences;
                // A parse failure abandons all settings. A failure while applying them keeps
                // whatever was applied before the error; for example, a bad grid setting still
                // leaves the restored size and toggles in place.
                try
                {
                    preferences = SerializeUtils.FromXmlString<PeriodLockPreferences>(gsMwv);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Det oppstod en feil ved lesing av innstillinger:\n" + ex.Message + "\n\nStandardinnstillinger vil bli brukt.", "Advarsel", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                try
                {
                    preferences.WindowPreferences.Apply(this);
                    SetGroupingVisibility(preferences.GroupByVisible);
                    SetFilteringVisibility(preferences.FilterRowVisible);
                    LocksGrid.LoadUserSettings(preferences.GridSettings, UserSettings.All);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Det oppstod en feil ved gjenoppretting av innstillinger.\n" + ex.Message + "\n\nNoen innstillinger kan ha blitt tilbakestillt.", "Advarsel", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Saves preferences for user to GSettings
        /// </summary>
        private void SaveSettings()
        {

            try
            {
                // All preferences are saved in one PeriodLockPreferences XML document under a
                // single GSettings value, so LoadSettings must read the same shape.
                PeriodLockPreferences preferences = new PeriodLockPreferences();
                preferences.WindowPreferences = new WindowPreferences(this);
                // IsChecked is nullable, and an indeterminate toggle is saved as false.
                preferences.GroupByVisible = ToggleGrouping.IsChecked.GetValueOrDefault();
                preferences.FilterRowVisible = ToggleFiltering.IsChecked.GetValueOrDefault();
                preferences.GridSettings = new SettingsRepository();
                LocksGrid.SaveUserSettings(preferences.GridSettings, UserSettings.All);
                gsMainWindowPreferences.Set(SerializeUtils.ToXmlString(preferences));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Det oppstod en feil ved lagring av innstillinger.\n" + ex.Message + "\n\nDet kan være at noen innstillinger ikke ble lagret.", "Advarsel", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public void WriteLog(string description, string message, MSLogType type, int employee)
        {
            // The employee number is stored in the entry's ExValue1. Log must already be set by a
            // constructed MainWindow.
            var logEntry = new MSLogEntry();
            logEntry.Description = description;
            logEntry.ExValue1 = employee;
            Log.Write(type, 0, 3, message, logEntry);
        }

        //// Command event handlers
        private void AddCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
            // newPeriod is inserted only when the dialog returns true; a cancelled dialog discards
            // it.
            var newPeriod = viewModel.CreateRecord();
            if(EditRecordWindow.CreateNewRecord(Connection, newPeriod.Record))
            {
                viewModel.InsertRecord(newPeriod);
                string message = $"Ny periode ({newPeriod.FromDate} - {newPeriod.ToDate}) ble lagt til.";
                WriteLog("On add", message, MSLogType.Add, newPeriod.EmployeeRef);
            }
        }

        private void EditRecord(PeriodLockRecordViewModel recordViewModel)
        {
            // The dialog edits a copy filled by InjectFrom, and only a saved copy replaces the
            // row's record. Cancelling therefore leaves the original record untouched.
            PeriodLockRecord workingRecord = new PeriodLockRecord();
            workingRecord.InjectFrom(recordViewModel.Record);
            if (EditRecordWindow.EditRecord(Connection, workingRecord))
            {
                recordViewModel.Record = workingRecord;
                // Update is called on the row view model once it holds the saved record.
                recordViewModel.Update();
                string message = $"Ny periode ({workingRecord.FromDate} - {workingRecord.ToDate}) ble lagret.";
                WriteLog("On edit", message, MSLogType.Add, workingRecord.EmployeeRef); ;
            }
        }

        private void EditCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            PeriodLockRecordViewModel record = viewModel.SelectedItem;
            EditRecord(record);
        }

        private void DeleteCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            PeriodLockRecordViewModel recordToDelete = viewModel.SelectedItem;

            if (MessageBox.Show(
                $"Er du sikker på at du vil slette følgende periode?\r\n{recordToDelete.FromDate.ToShortDateString()} - {recordToDelete.ToDate.ToShortDateString()} til ansatt {recordToDelete.EmployeeRef}",
                "",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The selection is moved to the following row before the delete, so it is not lost
                // along with the deleted row.
                LocksGrid.SelectedIndex += 1;
                recordToDelete.Delete();

                // The log entry uses the values still held by the deleted row's view model.
                WriteLog("On delete", $"Periode ({recordToDelete.FromDate} - {recordToDelete.ToDate}) ble slettet.", MSLogType.Add, recordToDelete.EmployeeRef);
            }
        }

        private void ExitCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close(); //Close the MainWindow
        }

        /// <summary>
        /// This method checks for a selected item in LocksGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Command_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // LocksGrid can be null before InitializeComponent has connected it; CanExecute then
            // keeps its default of false.
            if (LocksGrid != null)
            {
                e.CanExecute = LocksGrid.SelectedItem != null;
            }
        }


        //// Toggle handlers
        private void ToggleGrouping_Click(object sender, RoutedEventArgs e)
        {
            var gb = (RadToggleButton)sender;
            bool checkedOrNot = gb.IsChecked.GetValueOrDefault();
            // The button's new checked state drives whether the group-by panel is shown.
            SetGroupingVisibility(checkedOrNot);
        }

        private void ToggleFiltering_Click(object sender, RoutedEventArgs e)
        {
            var gb = (RadToggleButton)sender;
            bool checkedOrNot = gb.IsChecked.GetValueOrDefault();
            SetFilteringVisibility(checkedOrNot);
        }



        /// <summary>
        /// Sets the visibility of the groupbox in the DataGrid.
        /// </summary>
        /// <param name="visibility"></param>
        private void SetGroupingVisibility(bool visibility)
        {
            DataTemplate groupBy = (DataTemplate)LocksGrid.Resources["GroupByControlDataTemplate"];

            if (!visibility)
            {
                LocksGrid.View.FixedHeaders.Remove(groupBy);
            }
            else
            {
                // The group-by panel is inserted at index 0 so it sits above the other fixed
                // headers.
                LocksGrid.View.FixedHeaders.Insert(0, groupBy);
            }

            // Setting IsChecked keeps the toggle in step when the call comes from LoadSettings
            // rather than from a click.
            ToggleGrouping.IsChecked = visibility;
        }

        /// <summary>
        /// Sets the visibility of the filtering row in the datagrid.
        /// </summary>
        /// <param name="visibility"></param>
        private void SetFilteringVisibility(bool visibility)
        {
            DataTemplate filterRow = (DataTemplate)LocksGrid.Resources["FilterRowDataTemplate"];

            if (!visibility)
            {
                LocksGrid.View.FixedHeaders.Remove(filterRow);
            }
            else
            {
                // The filter row is appended, so it comes after a group-by panel placed at index
                // 0.
                LocksGrid.View.FixedHeaders.Add(filterRow);
            }

            ToggleFiltering.IsChecked = visibility;
        }

        private void Window_Closed(object sender, System.EventArgs e)
        {
            // Settings are saved after the window has closed; SaveSettings reports its own errors.
            SaveSettings();
        }
        
        private void RefreshCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            viewModel.Refresh();
        }

        private void RefreshCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {

        }

    }
}
