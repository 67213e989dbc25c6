/*
 * Shows one employee's per-day time records for a date range in an Xceed data grid, starting from
 * a transaction reference. The constructor reads header info for that reference, sets the date
 * pickers from it through LoadInfo, loads the rows, and then restores window placement and grid
 * column settings from user settings. Refresh and SetCurrent reload rows when the range or the
 * reference changes. On closing, window placement and grid settings are stored back. The grouping
 * and filter rows are shown or hidden by adding or removing templates in the grid's fixed headers,
 * and bool fields track which are showing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.WPF;
using Fennotor.Connections;
using Fennotor.Connections.Extensions;
using Fennotor.Connections.Uni;
using Fennotor.Connections.Uni.Extensions;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.UserConnections;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Settings;
using Xceed.Wpf.DataGrid.Views;


namespace Fennotor.Timereg.Key.EmployeeDay
{
    /// Interaction logic for MainWindow.xaml
    public partial class MainWindow : Window, INotifyPropertyChanged
    {

        #region Fields and props

        readonly IFennotorUniConnectionFactory m_connectionfactory;
        readonly DBmanager m_dbmanager;
        /// <summary>
        /// bool_collapse records whether the last click collapsed the groups. bool_group and
        /// bool_filter are flipped, not assigned, by the Set…Visibility methods, so they match the
        /// display only if each call passes the opposite of the current state.
        /// </summary>
        bool bool_collapse;
        bool bool_filter;
        bool bool_group;
        SettingsRepository GridSettings;
        protected GSSetting gsColumnSelectionPreferences;
        DataGridCollectionViewSource m_collectionViewSource;
        protected GSSetting m_gsMainWindowPreferences;
        InfoTransmain m_infos;
        protected GSRoot m_UserGS;
        protected GSCategory m_WinGSC;

        public ObservableCollection<EmployeeDayRow> Records { get; set; }
        public string TextGrouping { get; set; }
        public string TextFilter { get; set; }
        public EmployeeDayRow SelectedItem { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ctor

        /// <summary>
        /// Order matters here. InitializeComponent must run before LoadInfo touches the pickers and
        /// label, and m_infos must be fetched before LoadInfo. Rows are loaded only after LoadInfo
        /// has set the date range. Any failure is shown in a message box and then rethrown.
        /// </summary>
        public MainWindow(IUniConnectionInfo conninfo, int transmainref)
        {
			try
            {
                m_connectionfactory = conninfo.CreateUniConnectionFactory();
                InitializeComponent();
				DataContext = this;
				m_dbmanager = new DBmanager(m_connectionfactory);
				TextGrouping = "Vis gruppering";
                TextFilter = "Vis filtrering";
                m_infos = m_dbmanager.GetInfoForHeader(transmainref);
				m_collectionViewSource = this.Resources["DataGridCollectionViewSource"] as DataGridCollectionViewSource;

				LoadInfo();

                // The first load covers the picker range set by LoadInfo, from 15 days before the
                // header date up to that date.
                Records = new ObservableCollection<EmployeeDayRow>(m_dbmanager.GetEmployeeDayRows(m_infos.EmployeeRef,PickerDateFrom.SelectedDate,PicketDateTo.SelectedDate));
              
                m_UserGS = new GSRoot(conninfo.CreateUniClientConnection(), true, true);
                m_WinGSC = m_UserGS["EmployeeDayssWindow_Main"];
                m_gsMainWindowPreferences = m_WinGSC["WindowPreferences"];
                gsColumnSelectionPreferences = m_WinGSC["ColumnsSelectionPreferences"];
                // If the stored string yields no preferences (null), the window keeps its XAML
                // size and position.
                WindowPreferences pref = SerializeUtils.FromXmlString<WindowPreferences>(m_gsMainWindowPreferences.Get());
                if (pref != null)
                    pref.Apply(this);
                // bool_group starts false, so this call shows the group-by header and flips the
                // flag to true. That keeps the later toggles consistent.
                SetGroupingVisibility(true);
                MGrid.Items.GroupDescriptions.Add(new PropertyGroupDescription("Week"));
                // This must follow the m_WinGSC lookups, because it reads
                // gsColumnSelectionPreferences.
                GetColumnsSelection();

            }
            catch (Exception ex)
            {
               MessageBox.Show("Fennotor.Timereg.Key.EmployeeDay MainWindow\n " + ex.Message);
               throw;
			}

        }

		#endregion

		#region Events

		private void RefreshButton_OnClick(object sender, RoutedEventArgs e)
		{
            Refresh();
        }

	    private void Refresh()
	    {
	        try
	        {
	         
	            // A reversed range is ignored without a message. If either date is null, this
	            // lifted comparison is false, and the .Value below then throws; the catch reports
	            // that.
	            if (PicketDateTo.SelectedDate < PickerDateFrom.SelectedDate)
	            {
	                return;
	            }

	            // TotalDays counts the full difference. A 60-day span loads, while a 61-day span
	            // is refused.
	            if ((PicketDateTo.SelectedDate.Value- PickerDateFrom.SelectedDate.Value).TotalDays > 60)
	            {
	                MessageBox.Show("Perioden kan ikke være mer enn 2 måneder");
	                return;
	            }
	            Records =new ObservableCollection<EmployeeDayRow>( m_dbmanager.GetEmployeeDayRows(m_infos.EmployeeRef, PickerDateFrom.SelectedDate, PicketDateTo.SelectedDate));
	        }
	        catch (Exception ex)
	        {
	            MessageBox.Show("refresh \n"+ex.Message);
	        }
	    }

        private void ExitButton_OnClick(object sender, RoutedEventArgs e)
		{
            Close();
		}

	    private void LoadInfo()
	    {
	        LabelEmployeeText.Content = m_infos.EmployeeRef + " - " + m_infos.EmployeeName;
            PicketDateTo.SelectedDate = m_infos.Date;
	        // For example, a header date on day 20 of a month gives a range starting on day 5 and
	        // ending on day 20.
	        PickerDateFrom.SelectedDate = m_infos.Date.AddDays(-15);
    }

        private void LabelEmployeeText_OnLoaded(object sender, RoutedEventArgs e)
        {
            Title = "Timer - ansatt " + m_infos.EmployeeRef;
        }

        /// <summary>
        /// Only the employee header is reloaded here. The pickers keep their current range, and
        /// Refresh applies its usual checks to it.
        /// </summary>
        public void SetCurrent(int transmainref)
        {
            m_infos = m_dbmanager.GetInfoForHeader(transmainref);
            LabelEmployeeText.Content = m_infos.EmployeeRef + " - " + m_infos.EmployeeName;
            Title = "Timer - ansatt " + m_infos.EmployeeRef;
            Refresh();
        }

        #endregion

        /// <summary>
        /// The window placement is serialized to XML and saved first, then the grid's user
        /// settings.
        /// </summary>
        private void MainWindow_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            WindowPreferences WindowPrefs = new WindowPreferences(this);
            WindowPrefs.Store(this);
            m_gsMainWindowPreferences.Set(SerializeUtils.ToXmlString(WindowPrefs));
            SaveColumnsSelection();
        }

     

        private void CollapseGroups_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each item's parent group is collapsed or expanded, so every group reached by an
                // item changes state. The flag flips only if the loop finishes, and any exception
                // is swallowed.
                var ctx = MGrid.CurrentContext;
                if (bool_collapse == false)
                {
                    
                    foreach (var item in ctx.Items)
                    {
                        var group = ctx.GetParentGroupFromItem(item);
                        ctx.CollapseGroup(group);
                    }
                    bool_collapse = true;
                }
                else
                {
                    
                    foreach (var item in ctx.Items)
                    {
                        var group = ctx.GetParentGroupFromItem(item);
                        ctx.ExpandGroup(group);
                    }
                    bool_collapse = false;
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void ToggleFiltering_OnClick(object sender, RoutedEventArgs e)
        {
            SetFilteringVisibility(!bool_filter);
        }

        private void ToggleGrouping_OnClick(object sender, RoutedEventArgs e)
        {
            SetGroupingVisibility(!bool_group);
        }

        private void SetGroupingVisibility(bool visibility)
        {
            DataTemplate dataTemplate =
                (DataTemplate)MGrid.Resources["GroupByControlDataTemplate"];

            if (visibility == false)
            {
                MGrid.View.FixedHeaders.Remove(dataTemplate);

                TextGrouping = "Vis gruppering";

            }
            else
            {
                // The group-by control is inserted at position 0, so it sits above any other fixed
                // header, such as the filter row that is appended at the end.
                MGrid.View.FixedHeaders.Insert(0, dataTemplate);

                TextGrouping = "Skjul gruppering";

            }
            bool_group = !bool_group;
        }

        private void SetFilteringVisibility(bool visibility)
        {
            DataTemplate dataTemplate =
                (DataTemplate)MGrid.Resources["FilterRowDataTemplate"];

            if (visibility == false)
            {
                MGrid.View.FixedHeaders.Remove(dataTemplate);

                TextFilter = "Vis filtrering";

            }
            else
            {
                MGrid.View.FixedHeaders.Add(dataTemplate);

                TextFilter = "Skjul filtrering";

            }
            // This keeps the toggle button's checked state in line with the filter row's
            // visibility.
            ToggleFiltering.IsChecked = visibility;
            bool_filter = !bool_filter;
        }

        void SaveColumnsSelection()
        {
            // A fresh repository is used on each save, so only the grid's current settings are
            // written.
            GridSettings = new SettingsRepository();
            MGrid.SaveUserSettings(GridSettings, UserSettings.All);
            gsColumnSelectionPreferences.Set(SerializeUtils.ToXmlString(GridSettings));
        }

        void GetColumnsSelection()
        {
            try
            {
                // If the stored settings are missing or fail to parse or load, the exception is
                // swallowed and the grid keeps its XAML column layout.
                SettingsRepository rep =
                    SerializeUtils.FromXmlString<SettingsRepository>(gsColumnSelectionPreferences.Get());
                MGrid.LoadUserSettings(rep, UserSettings.All);
            }
            catch
            {
            }
        }
    }
}
