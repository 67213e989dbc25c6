/*
 * Loads a table of transaction rows into a data grid, then validates or imports them on a
 * background thread while showing progress and elapsed time. Two BackgroundWorkers do the work:
 * one fetches data and one validates or imports. FetchData and ImportData refuse to start while
 * either worker is busy. Each start also starts the elapsed-time display. Each completion handler
 * unlocks the grid, stops that display and starts a short timer that requeries which commands are
 * enabled. Window_Loaded must run first: it builds the columns from a stored layout, restores
 * saved preferences, creates the timers and starts the first fetch.
 */
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.WPF;
using Fennotor.Common.Utils.Xceed;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.Layouts;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Settings;
using Telerik.Windows.Controls;
using MessageBox = System.Windows.MessageBox;
using System.Data;

namespace EvmeRio.GUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RadRibbonWindow
    {
        /// <summary>
        /// Runs TransImport.FetchData off the UI thread; its completion handler binds the fetched
        /// table to the grid.
        /// </summary>
        BackgroundWorker FetchWorker;
        /// <summary>
        /// Runs either validation or import, chosen by the string argument passed to
        /// RunWorkerAsync.
        /// </summary>
        BackgroundWorker ImportWorker;
        DataGridControlHelper TransImportGridHelper;

        /// <summary>
        /// Status values the ignore command accepts; selected rows with any other Status are
        /// neither sent nor counted toward enabling the command.
        /// </summary>
        private static short[] READY_STATUSES = new short[] { 0, -1 };

        /// <summary>
        /// Connection and TransImport are both read from Window_Loaded onward, so they must be
        /// assigned before the Loaded event fires.
        /// </summary>
        public Fennotor.Interop.UniV3.UserConnections.IUniClientConnection Connection { get; set; }

        public DataImporter TransImport { get; set; }
        public ImportStatusDisplayConverter ImportStatusDisplayConverter { get; set; }
        private GSRoot GSRoot;
        private GSCategory GSCategory;
        /// <summary>
        /// Holds the preferences as one XML string, read by LoadSettings and overwritten by
        /// SaveSettings.
        /// </summary>
        private GSSetting GSTransImportPreferences;

        /// <summary>
        /// TimerTimer ticks every second while a worker runs. CommandRefreshTimer and
        /// GridSettingsChangedTimer each stop themselves on their first tick.
        /// </summary>
        private DispatcherTimer TimerTimer;
        private DispatcherTimer CommandRefreshTimer;
        private DispatcherTimer GridSettingsChangedTimer;
        /// <summary>
        /// Origin for the elapsed-time text; reset by StartTimer.
        /// </summary>
        private DateTime TimerStarted;

        public MainWindow()
        {
            // Installs the grid licence before InitializeComponent creates the grid from XAML.
            XceedDataGridLicense.Install();

            ImportWorker = new BackgroundWorker();
            // Without this flag, CancelAsync in CancelEverything would throw
            // InvalidOperationException.
            ImportWorker.WorkerSupportsCancellation = true;

            ImportWorker.DoWork += ImportWorker_DoWork;
            ImportWorker.RunWorkerCompleted += ImportWorker_RunWorkerCompleted;

            FetchWorker = new BackgroundWorker();
            FetchWorker.WorkerSupportsCancellation = true;
            FetchWorker.DoWork += FetchWorker_DoWork;
            FetchWorker.RunWorkerCompleted += FetchWorker_RunWorkerCompleted;

            // The timers are not created until Window_Loaded, so the completion handlers wired
            // above depend on Loaded having run.
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the UI thread. If DoWork caught a general exception, Result stays null and the
        /// text is cleared while the bar still jumps to 100.
        /// </summary>
        private void ImportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                ImportProgress.Value = 100;
                ImportProgressText.Text = (e.Result as string) ?? "";
            }
            else
                ImportProgressText.Text = "Operasjon avbrutt.";

            TransImportGrid.ReadOnly = false;
            // Fires once after 0.2 s so command buttons are requeried now that no worker is busy.
            CommandRefreshTimer.Start();
            StopTimer();

            // DataView refreshes automatically.
        }

        private void FetchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any exception other than CanceledException escapes DoWork and arrives here as
            // e.Error. Otherwise a new collection view over the fetched table's DefaultView is
            // bound.
            if (e.Error != null)
                MessageBox.Show(e.Error.ToString(), "I am Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                TransImportGrid.ItemsSource = new DataGridCollectionView(TransImport.CurrentData.DefaultView);
            TransImportGrid.IsEnabled = true;
            ImportProgress.IsIndeterminate = false;
            ImportProgressText.Text = "";
            CommandRefreshTimer.Start();
            StopTimer();
        }

        /// <summary>
        /// Runs on the worker thread. A CanceledException from the importer marks the run as
        /// cancelled instead of failed.
        /// </summary>
        private void FetchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                TransImport.FetchData();
            }
            catch (CanceledException)
            {
                e.Cancel = true;
                return;
            }
        }

        private void ImportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The sender is ImportWorker; progresshandler polls its CancellationPending flag.
            var me = sender as BackgroundWorker;

            // Only the exact argument "validate" selects Validate; null or anything else runs
            // Import.
            bool isvalidation = ((e.Argument as string) ?? "") == "validate";
            string operationverb = isvalidation ? "Valider" : "Importer";

            var starttime = DateTime.Now;
            var nextprogressupdate = starttime;

            // Runs on the UI thread through the dispatcher. Example: 50 of 200 rows gives 25,
            // shown as "25%" followed by the verb and "50 av 200".
            var updateprogress = new Action<ImportProgressEventArgs>(ie =>
            {
                var perc = (double) ie.RowsProcessed / (double) ie.RowsTotal * 100.0;
                ImportProgress.Value = perc;

                if (ie.Cancel)
                    ImportProgressText.Text = "Avbryter operasjon...";
                else
                    ImportProgressText.Text = string.Format("{0:F0}% - {1}er rad {2} av {3}...", perc, operationverb, ie.RowsProcessed, ie.RowsTotal);
            });

            // Runs on the worker thread for each progress event and throttles UI updates to at
            // most one per 200 ms. When cancellation is pending, it sets ie.Cancel before posting,
            // so the UI shows the cancelling text.
            EventHandler<ImportProgressEventArgs> progresshandler = (object s, ImportProgressEventArgs ie) =>
            {
                if (ie.Cancel)
                    return;

                var now = DateTime.Now;
                // Example: after a post at 0 ms, events arriving before 200 ms are dropped and the
                // next one at or after 200 ms is posted.
                if (now < nextprogressupdate)
                    return;

                if (me.CancellationPending)
                    ie.Cancel = true;

                // BeginInvoke queues the update without waiting, so the worker is not held up by
                // UI rendering.
                this.Dispatcher.BeginInvoke(updateprogress, ie);

                nextprogressupdate = now + new TimeSpan(0, 0, 0, 0, 200);
            };

            try
            {
                // Subscribed only for this run and removed after a successful Validate or Import.
                TransImport.ImportProgress += progresshandler;

                if (isvalidation)
                    TransImport.Validate();
                else
                    TransImport.Import();

                TransImport.ImportProgress -= progresshandler;

                // Becomes e.Result, which ImportWorker_RunWorkerCompleted shows as the final
                // status text.
                e.Result = string.Format("{0}ing fullført.", operationverb);
            }
            catch (CanceledException)
            {
                e.Cancel = true;
                return;
            }
            catch (Exception ex)
            {
                // MessageBox is shown through the dispatcher so it runs on the UI thread. The
                // exception is swallowed here, so the completion handler sees neither an error nor
                // a cancellation.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    MessageBox.Show(ex.ToString(), "I am Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }), null);
            }
        }

        /// <summary>
        /// Disables the grid and shows an indeterminate bar until FetchWorker_RunWorkerCompleted
        /// restores both.
        /// </summary>
        void FetchData()
        {
            if (FetchWorker.IsBusy || ImportWorker.IsBusy)
                return;

            TransImportGrid.IsEnabled = false;
            ImportProgress.Value = 0;
            ImportProgress.IsIndeterminate = true;
            ImportProgressText.Text = "Laster inn data...";

            FetchWorker.RunWorkerAsync();
            StartTimer();
        }

        /// <summary>
        /// The argument is forwarded to ImportWorker_DoWork, where null means import. Nothing
        /// starts when no rows are loaded.
        /// </summary>
        void ImportData(string argument = null)
        {
            if (FetchWorker.IsBusy || ImportWorker.IsBusy)
                return;

            if (TransImport == null || TransImport.CurrentData == null || TransImport.CurrentData.Rows.Count < 1)
                return;

            // Commits any pending cell edit into the table before the worker reads the rows.
            if (TransImportGrid.IsBeingEdited)
                TransImportGrid.EndEdit();

            // Keeps the grid read-only while the worker runs; the completion handler turns editing
            // back on.
            TransImportGrid.ReadOnly = true;

            ImportProgress.Value = 0;

            ImportProgressText.Text = "Klargjør til operasjon...";

            ImportWorker.RunWorkerAsync(argument);
            StartTimer();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TransImportGridHelper = new DataGridControlHelper(TransImportGrid);

            var importstatusdatatemplate = Resources["ImportStatusDataTemplate"] as DataTemplate;

            var decimalformatconverter = (StringFormatConverter)Resources["DecimalFormatConverter"];
            decimalformatconverter.Format = "{0:N2}";
            var decimaldatatemplate = (DataTemplate)Resources["DecimalDataTemplate"];

            // Called by the helper for column properties during Setup. Returning true would skip
            // applying the value; every branch here returns false and only swaps cell templates as
            // a side effect.
            var hook = new DataGridControlHelper.SetupColumnPropertyHook((colinfo, propname, value, layrow) =>
            {
                bool result = false;

                switch (propname)
                {
                    case ".FieldName":
                        result = false; // don't skip - Value will continue to be set.
                        break;

                    case "DisplayFormat":
                        // A DisplayFormat of %DECIMAL% selects the decimal template, whose
                        // converter was just set to N2, so 1234.5 shows with two decimals and
                        // group separators.
                        if (value == "%DECIMAL%")
                            colinfo.Column.CellContentTemplate = decimaldatatemplate;

                        break;

                    case "Name":
                        // The ImportStatus column gets the status template so the import status is
                        // drawn through it.
                        if (colinfo.Name == "ImportStatus")
                            colinfo.Column.CellContentTemplate = importstatusdatatemplate;

                        result = false; // don't skip - Value will continue to be set.
                        break;
                }

                return result;
            });
            TransImportGridHelper.SetupColumnPropertyHooks.Add(hook);

            // Loads the named layout over the connection and converts it to a table that drives
            // column creation in Setup.
            var gridlayout = UniLayout.Load(Connection, "TimTransDataImport", "latList", -1, -1).ToDataTable();
            TransImportGridHelper.Setup(gridlayout);

            // Looks up the settings category and entry by name; the entry is then used by
            // LoadSettings and SaveSettings.
            GSRoot = new GSRoot(Connection, true, true);
            GSCategory = GSRoot[$"EvmeRio.GUI"];
            GSTransImportPreferences = GSCategory["TransDataImportSettings"];

            // Runs after Setup so the saved grid user settings apply to columns that already
            // exist.
            LoadSettings();

            ((System.Collections.Specialized.INotifyCollectionChanged)TransImportGrid.VisibleColumns).CollectionChanged += VisibleColumns_CollectionChanged;
            // Ticks every second only between StartTimer and StopTimer.
            TimerTimer = new DispatcherTimer();
            TimerTimer.Interval = TimeSpan.FromSeconds(1);
            TimerTimer.Tick += TimerTimer_Tick;

            // Started by VisibleColumns_CollectionChanged; saves once its one-second interval
            // elapses.
            GridSettingsChangedTimer = new DispatcherTimer();
            GridSettingsChangedTimer.Interval = TimeSpan.FromSeconds(1);
            GridSettingsChangedTimer.Tick += GridSettingsChangedTimer_Tick;

            CommandRefreshTimer = new DispatcherTimer();
            CommandRefreshTimer.Interval = TimeSpan.FromSeconds(0.2);
            CommandRefreshTimer.Tick += CommandRefreshTimer_Tick;

            // Starts the initial fetch once the grid, settings and timers are all ready.
            FetchData();
        }

        private void TimerTimer_Tick(object sender, EventArgs e)
        {
            UpdateTimer();
        }

        /// <summary>
        /// Stops itself so it fires only once per Start. Then it forces every CanExecute handler to
        /// rerun and returns focus to the grid.
        /// </summary>
        private void CommandRefreshTimer_Tick(object sender, EventArgs e)
        {
            (sender as DispatcherTimer).Stop();
            CommandManager.InvalidateRequerySuggested();

            TransImportGrid.Focus();
        }

        /// <summary>
        /// Stops after one save, so it fires again only after another column change starts it.
        /// </summary>
        private void GridSettingsChangedTimer_Tick(object sender, EventArgs e)
        {
            (sender as DispatcherTimer).Stop();
            SaveSettings();
        }

        private void VisibleColumns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            GridSettingsChangedTimer.Start();
        }

        /// <summary>
        /// Resets the origin, shows the text at full opacity and begins per-second updates.
        /// </summary>
        void StartTimer()
        {
            TimerStarted = DateTime.Now;
            ImportTimeText.Opacity = 1;
            UpdateTimer();
            TimerTimer.Start();
        }

        /// <summary>
        /// Writes the final elapsed value, then dims the text to mark it as no longer running.
        /// </summary>
        void StopTimer()
        {
            TimerTimer.Stop();
            UpdateTimer();
            ImportTimeText.Opacity = 0.5;
        }

        void UpdateTimer()
        {
            var elapsed = DateTime.Now - TimerStarted;

            // Example: an elapsed time of 1 h 2 min 3 s shows as 01:02:03. The hh specifier shows
            // only the hours component.
            ImportTimeText.Text = string.Format("Time Elapsed: {0:hh\\:mm\\:ss}", elapsed);
        }

        void LoadSettings()
        {
            var settingsxml = GSTransImportPreferences.Get("");
            // An empty string means nothing has been stored, so the defaults from XAML remain.
            if (settingsxml.Length > 0)
            {
                var trackerpreferences = settingsxml.FromXmlString<TransImportPreferences>();
                // The stored toggle states go through the same setters as the toggle buttons, so
                // header rows and button states stay in step.
                trackerpreferences.WindowPreferences.Apply(this);

                SetGroupingVisibility(trackerpreferences.GroupByVisible);
                SetFilteringVisibility(trackerpreferences.FilterRowVisible);

                TransImportGrid.LoadUserSettings(trackerpreferences.GridSettings, Xceed.Wpf.DataGrid.Settings.UserSettings.All);
            }
        }

        void SaveSettings()
        {
            // Builds a fresh preferences object from the window, the toggle buttons and the grid's
            // current settings.
            var xml = new TransImportPreferences();
            xml.WindowPreferences = new WindowPreferences(this);
            xml.GroupByVisible = ToggleGrouping.IsChecked.GetValueOrDefault();
            xml.FilterRowVisible = ToggleFiltering.IsChecked.GetValueOrDefault();
            xml.GridSettings = new SettingsRepository();
            TransImportGrid.SaveUserSettings(xml.GridSettings, Xceed.Wpf.DataGrid.Settings.UserSettings.All);

            // The entry is only set in Window_Loaded, so a close before Loaded completes builds
            // the XML but skips storing it.
            if (GSTransImportPreferences != null)
                GSTransImportPreferences.Set(xml.ToXmlString());
        }

        /// <summary>
        /// Rebuilds the context menu on each right-click from the CheckContextItems resource array.
        /// </summary>
        private void TransImportGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            (sender as DataGridControl).ContextMenu = new ContextMenu()
            {
                ItemsSource = new CompositeCollection()
                {
                    new CollectionContainer() { Collection = Resources["CheckContextItems"] as UIElement[] },
                }
            };
        }

        private void RefreshCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            FetchData();
        }

        private void RefreshCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !FetchWorker.IsBusy && !ImportWorker.IsBusy;
        }

        /// <summary>
        /// A non-null parameter comes from the context menu and holds the rows to check; otherwise
        /// every item in the grid source is checked.
        /// </summary>
        private void CheckCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            IEnumerable targetitemssource;
            if (e.Parameter != null)
            {
                // It's called via context menu.
                var items = e.Parameter as IEnumerable;
                var selecteditems = items.Cast<DataRowView>();
                targetitemssource = selecteditems;
            }
            else
                targetitemssource = TransImportGrid.ItemsSource;
            if (targetitemssource == null)
                throw new ArgumentException("Invalid or no command parameter.");

            foreach (var item in targetitemssource)
            {
                var row = item as DataRowView;
                row["IsSelected"] = true;
            }
        }

        /// <summary>
        /// CanExecute stays at its default of false while a worker is busy. Without a parameter the
        /// command is always enabled.
        /// </summary>
        private void CheckCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (FetchWorker.IsBusy || ImportWorker.IsBusy)
                return;

            if (e.Parameter == null) // means it was not invoked from the context menu
            {
                e.CanExecute = true;
                return;
            }

            // Must be paramater from the context menu then
            var selecteditems = (e.Parameter as IEnumerable).Cast<DataRowView>();
            if (selecteditems == null)
                return;

            // Enabled if any selected row is unchecked; e.g. three selected with one unchecked
            // enables it.
            if (selecteditems.Where(x => !x.Row.Field<bool>("IsSelected")).Count() > 0) // Select all even if only one of the selected is unchecked
                e.CanExecute = true;
        }

        /// <summary>
        /// Mirrors CheckCommand_Executed but clears IsSelected on each target row.
        /// </summary>
        private void UncheckCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            IEnumerable items;
            if (e.Parameter != null) // Context Menu version
            {
                var context_items = e.Parameter as IEnumerable;
                var selecteditems = context_items.Cast<DataRowView>();
                items = selecteditems;
            }
            else
                items = TransImportGrid.ItemsSource;

            if (items == null)
                throw new ArgumentException("Invalid or no command parameter.");

            foreach (var item in items)
            {
                var row = item as DataRowView;
                row["IsSelected"] = false;
            }
        }

        /// <summary>
        /// While a worker is busy, CanExecute keeps its default of false; otherwise the command is
        /// enabled only when no parameter is passed.
        /// </summary>
        private void DetailsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (FetchWorker.IsBusy || ImportWorker.IsBusy)
                return;

            if (e.Parameter == null) // means it was not invoked from the context menu
            {
                e.CanExecute = true;
                return;
            }

            // Must be paramater from the context menu then
            (e.Parameter as IEnumerable).Cast<DataRowView>();
        }

        /// <summary>
        /// Uses the grid selection, not the command parameter. The ID of the first selected row is
        /// passed as a string, and an empty selection throws inside the try and is shown as a
        /// message.
        /// </summary>
        private void DetailsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                var selected = TransImportGrid.SelectedItems.Cast<DataRowView>().Select(x => (int)x["ID"]).ToList();
                var transid = selected[0].ToString();

                TransImport.ShowDetails(transid);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Enabled from the context menu when at least one selected row is checked.
        /// </summary>
        private void UncheckCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (FetchWorker.IsBusy || ImportWorker.IsBusy)
                return;

            if (e.Parameter == null) // means it was not invoked from the context menu
            {
                e.CanExecute = true;
                return;
            }

            // Must be paramater from the context menu then
            var selecteditems = (e.Parameter as IEnumerable).Cast<DataRowView>();
            if (selecteditems == null)
                return;

            if (selecteditems.Where(x => x.Row.Field<bool>("IsSelected")).Count() > 0) // Unselect all even if only one of the selected is checked
                e.CanExecute = true;
        }

        private void ImportCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ImportData();
        }

        private void ImportCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !FetchWorker.IsBusy && !ImportWorker.IsBusy;
        }

        /// <summary>
        /// Return moves the current column one step right and wraps at the end; with 5 visible
        /// columns, index 4 goes to 0.
        /// </summary>
        private void TransImportGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var grid = sender as DataGridControl;
                var currentindex = grid.VisibleColumns.IndexOf(grid.CurrentColumn);

                var newindex = (currentindex < grid.VisibleColumns.Count - 1) ? (currentindex + 1) : 0;
                grid.CurrentColumn = grid.VisibleColumns[newindex];
            }
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending; the import run notices it in progresshandler
        /// on its next event.
        /// </summary>
        private void CancelEverything()
        {
            BackgroundWorker[] workers = { FetchWorker, ImportWorker };
            foreach (var worker in workers)
                if (worker.IsBusy)
                    worker.CancelAsync();
        }

        /// <summary>
        /// Cancels running work before saving the window and grid preferences.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            CancelEverything();
            SaveSettings();
        }

        /// <summary>
        /// Asks for confirmation with No as the default button. The message counts every selected
        /// row, even those whose status keeps them out of the request.
        /// </summary>
        private void IgnoreCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var selecteditems = TransImportGrid.SelectedItems;
            string message = $"De {selecteditems.Count} merkede radene vil bli satt som ignorert, hvilket betyr at de ikke vil bli importert og vil forsvinne fra listen neste gang vinduet åpnes eller fornyes. Er du sikker på at du vil fortsette?";

            if (MessageBox.Show(message, "Ignorere rader", MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No) != MessageBoxResult.Yes)
                return;

            // Only rows with a status in READY_STATUSES are sent; the importer returns the IDs it
            // actually updated.
            var transids = selecteditems.Cast<DataRowView>().Where(x => READY_STATUSES.Contains(x.Row.Field<short>("Status"))).Select(x => (int)x["ID"]).ToList();

            var updatedids = TransImport.MarkRowsAsIgnored(transids);

            // Update local ui to show the result, and avoid refreching...
            foreach (var row in selecteditems.Cast<DataRowView>().Where(x => updatedids.Contains(x.Row.Field<int>("ID"))))
            {
                // Updates the shown status locally instead of refetching. AcceptChanges keeps the
                // row from showing as modified.
                row["Status"] = -3;
                row.Row.AcceptChanges(); // to avoid it being Modified (yellow) in the grid.
            }
        }

        /// <summary>
        /// Enabled when at least one selected row has a status in READY_STATUSES.
        /// </summary>
        private void IgnoreCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (FetchWorker.IsBusy || ImportWorker.IsBusy) return;

            var selecteditems = TransImportGrid.SelectedItems.Cast<DataRowView>();
            if (selecteditems.Where(x => READY_STATUSES.Contains(x.Row.Field<short>("Status"))).Count() > 0)
                e.CanExecute = true;
        }

        private void ExitCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void ExitCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Closing is allowed during a fetch but blocked while an import or validation runs.
            e.CanExecute = !ImportWorker.IsBusy;
        }

        /// <summary>
        /// Inserts the group-by header at position 0 so it sits above the filter row, which
        /// SetFilteringVisibility appends. The toggle button state is synced either way.
        /// </summary>
        private void SetGroupingVisibility(bool visibility)
        {
            var groupdatatemplate = (DataTemplate)TransImportGrid.Resources["GroupByControlDataTemplate"];
            if (!visibility)
                TransImportGrid.View.FixedHeaders.Remove(groupdatatemplate);
            else
                TransImportGrid.View.FixedHeaders.Insert(0, groupdatatemplate);

            ToggleGrouping.IsChecked = visibility;
        }

        /// <summary>
        /// Adds or removes the filter row template in the fixed headers and syncs the toggle
        /// button.
        /// </summary>
        private void SetFilteringVisibility(bool visibility)
        {
            var filterdatatemplate = (DataTemplate)TransImportGrid.Resources["FilterRowDataTemplate"];
            if (!visibility)
                TransImportGrid.View.FixedHeaders.Remove(filterdatatemplate);
            else
                TransImportGrid.View.FixedHeaders.Add(filterdatatemplate);

            ToggleFiltering.IsChecked = visibility;
        }

        private void ToggleGrouping_Click(object sender, RoutedEventArgs e)
        {
            var togglebutton = (RadToggleButton)sender;
            SetGroupingVisibility(togglebutton.IsChecked.GetValueOrDefault());
        }

        private void ToggleFiltering_Click(object sender, RoutedEventArgs e)
        {
            var togglebutton = (RadToggleButton)sender;
            SetFilteringVisibility(togglebutton.IsChecked.GetValueOrDefault());
        }

        private void CancelCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CancelEverything();
        }

        /// <summary>
        /// Enabled only while ImportWorker runs, so a fetch cannot be cancelled from this command.
        /// </summary>
        private void CancelCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ImportWorker.IsBusy;
        }

        /// <summary>
        /// Runs the same import path in validation mode.
        /// </summary>
        private void ValidateCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ImportData("validate");
        }

        private void ValidateCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !FetchWorker.IsBusy && !ImportWorker.IsBusy;
        }
    }
}
