/*
 * A WPF window that is its own DataContext, exposing Records (the grid rows), RecordsBeforeChange
 * and SelectedItem as notifying properties. The constructor loads every row through DBmanager. Add
 * appends a row whose Code comes from GetAvailableID. Delete removes the selected row from the
 * database at once and then from the collection. Save renumbers rows with duplicate codes, upserts
 * every row, reloads Records, and compares the new rows with the old ones.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Fennotor.Connections.Uni;
using Xceed.Wpf.DataGrid;

namespace Fennotor.Timereg.AbsenceCodes

{
    public partial class MainWindow : Window,INotifyPropertyChanged
    {
        private readonly IFennotorUniConnectionFactory m_connectionfactory;
        private readonly DBmanager m_dbmanager;
        private DataGridCollectionViewSource m_collectionViewSource;

        private ObservableCollection<AbsenceCode> _records;
        public ObservableCollection<AbsenceCode> Records
        {
            get => _records;
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Replacing the collection with an equal-looking one still notifies.
                if (Equals(_records, value))
                    return;
                _records = value;
                OnPropertyChanged();
            }
        }
        private ObservableCollection<AbsenceCode> _recordsBeforeChange;
        public ObservableCollection<AbsenceCode> RecordsBeforeChange
        {
            get => _recordsBeforeChange;
            set
            {
                if (Equals(_recordsBeforeChange, value))
                    return;
                _recordsBeforeChange = value;
                OnPropertyChanged();
            }
        }

        private AbsenceCode _selectedItem;
        public AbsenceCode SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(_selectedItem, value))
                    return;
                _selectedItem = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public MainWindow(IFennotorUniConnectionFactory connfact)
        {
            m_connectionfactory = connfact;
            // XAML resources exist only after InitializeComponent, so the resource lookup below
            // must come after it.
            InitializeComponent();
            DataContext = this;
            m_dbmanager = new DBmanager(m_connectionfactory);
            m_collectionViewSource = Resources["DataGridCollectionViewSource"] as DataGridCollectionViewSource;
            Records = new ObservableCollection<AbsenceCode>(m_dbmanager.GetAbsenceCodes());
            // Both properties now reference the same collection instance, so in-place edits, adds
            // and removes show in both. They only diverge when Save assigns a reloaded collection
            // to Records.
            RecordsBeforeChange = Records;
            
        }


        private void AddRow_OnClick(object sender, RoutedEventArgs e)
        {
            CreateNewRow();
        }

        private void CreateNewRow()
        {
            // Asks for code 1. Example: database codes {1,2,3} and no unsaved rows gives max+1 =
            // 4, which is not in Records, so 4 is used.
            var id = m_dbmanager.GetAvailableID(1, Records);
            Records.Add(new AbsenceCode()
            {
                Code = id,
                Name = "",
                Remark="",
            });
        }

        private void Save_OnClick(object sender, RoutedEventArgs e)
        {

            // For each row, the inner loop counts rows sharing its Code, itself included, so the
            // count is at least 1.
            var occurance = 0;
            foreach (var item in Records)
            {
                // antallet af koder i Records
                foreach (var item2 in Records)
                {
                    if (item.Code == item2.Code)
                        occurance++;
                }
                // Hvis der forekommer mere end 1 skal vi sørge for at der ikke bliver indsat samme kode 2 gange
                if (occurance > 1)
                {
                    // The row's own code is in Records, so it is moved to a code not yet present.
                    // Renumbering happens inside the loop, so later rows see the new value.
                    // Example: codes {3,3} with database maximum 3: the first row becomes 4, and
                    // the second then counts 1 and stays 3.
                    item.Code = m_dbmanager.GetAvailableID(item.Code, Records);
                }

                occurance = 0;
            }
            m_dbmanager.Save(Records);
            // Reloading picks up database-assigned IDs for inserted rows, which later saves need
            // to take the update branch.
            Records = new ObservableCollection<AbsenceCode>(m_dbmanager.GetAbsenceCodes());

            // RecordsBeforeChange still holds the pre-save collection here, so this compares old
            // codes with reloaded ones.
            var result1 = GetRecordsWhichLostID();
            var result2 = GetRecordsWhichLostID();
            string string1 = string.Join(",", result2.Select(n => n.ToString()).ToArray());

            RecordsBeforeChange = Records;
        }

        private List<int> GetRecordsWhichLostID()
        {
            // Collects the Code of each old row with no equal Code among the current rows. A code
            // held by several old rows is listed once per row.
            var list = new List<int>();
            foreach (var record in RecordsBeforeChange)
            {
              var flag= false;
               
               foreach (var currentRecord in Records)
               {
                   if(record.Code==currentRecord.Code)
                       flag = true;
               }

               if (flag == false)
               {
                list.Add(record.Code);
               }
                   
            }

            return list;
        }

        private void DeleteRow_OnClick(object sender, RoutedEventArgs e)
        {
            var row = SelectedItem;
            if (row != null)
            {
                // A never-saved row has ID 0, so this delete matches a database row only if one
                // has ID 0. The row is removed from the grid either way.
                m_dbmanager.DeleteRow(row);
                Records.Remove(SelectedItem);
            }
        }


        private void Exit_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    }
