/*
 * Holds the list of period lock rows for a screen and passes their database traffic through one
 * DbManager built from the connection. Records stays null until Refresh fills it from
 * GetAllRecords, so AddRecord and InsertRecord need Refresh to have run first. CreateRecord makes
 * a new row, and InsertRecord then stores and lists it. The Deleted event of each listed row
 * removes that row from the list.
 */
namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Interop.UniV3.UserConnections;

    public class MainViewModel : INotifyPropertyChanged
    {
        private readonly IUniClientConnection connection;
        private readonly DbManager dbManager;

        public MainViewModel(IUniClientConnection connection)
        {
            this.connection = connection;
            dbManager = new DbManager(connection);
        }

        private ObservableCollection<PeriodLockRecordViewModel> records;
        public ObservableCollection<PeriodLockRecordViewModel> Records
        {
            get
            {
                return records;
            }

            // Only Refresh replaces the collection, and the notice lets bindings pick up the new
            // instance.
            private set
            {
                if (object.Equals(Records, value))
                {
                    return;
                }

                records = value;
                RaisePropertyChanged(ChangeArgs.Records);
            }
        }

        private PeriodLockRecordViewModel selectedItem;
        public PeriodLockRecordViewModel SelectedItem
        {
            get
            {
                return selectedItem;
            }

            set
            {
                if (object.Equals(selectedItem, value))
                {
                    return;
                }

                selectedItem = value;
                RaisePropertyChanged(ChangeArgs.SelectedItem);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Builds an unsaved record for a one-day period on today's date, stamped with the current
        /// user and time. The result is not added to Records or hooked to Deleted; InsertRecord
        /// does both.
        /// </summary>
        public PeriodLockRecordViewModel CreateRecord()
        {
            var rec = new PeriodLockRecord();
            rec = new PeriodLockRecord
                      {
                          FromDate = System.DateTime.Now.Date,
                          User = connection.UniUserID,
                          Created = System.DateTime.Now
                      };

            rec.ToDate = rec.FromDate;

            return new PeriodLockRecordViewModel(dbManager, rec);
        }

        private void AddRecord(PeriodLockRecord record)
        {
            PeriodLockRecordViewModel recordViewModel = new PeriodLockRecordViewModel(dbManager, record);
            recordViewModel.Deleted += recordViewModel_Deleted;
            Records.Add(recordViewModel);
        }

        /// <summary>
        /// Runs after the row has deleted itself in the database; removing it here keeps the list
        /// in step.
        /// </summary>
        void recordViewModel_Deleted(object sender, System.EventArgs e)
        {
            var vm = sender as PeriodLockRecordViewModel;
            Records.Remove(vm);
        }

        public void Refresh()
        {
            // A fresh collection is created each time, so earlier rows are dropped rather than
            // merged.
            Records = new ObservableCollection<PeriodLockRecordViewModel>();
            foreach (PeriodLockRecord p in dbManager.GetAllRecords())
            {
                AddRecord(p);
            }
        }

        public void InsertRecord(PeriodLockRecordViewModel record)
        {
            // The Id returned by the insert is written back before the row is listed, so a later
            // Delete or Update targets the stored row.
            record.Record.Id = dbManager.InsertNewRecord(record.Record);
            record.Deleted += recordViewModel_Deleted;
            Records.Add(record);
        }

        public void UpdateRecord(PeriodLockRecord record)
        {
            dbManager.UpdateRecord(record);
        }

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The delegate is copied first, so a listener that unsubscribes between the check and
            // the call cannot cause a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
