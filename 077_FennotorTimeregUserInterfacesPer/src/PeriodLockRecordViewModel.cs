/*
 * Wraps one period lock record for display and editing in one of two modes. With EditDirectly
 * true, each setter writes straight into Record. With EditDirectly false, setters write into a
 * private copy made with ValueInjecter's InjectFrom, and Commit copies that copy back onto Record.
 * Delete and Update reach the database through the shared DbManager, and Delete raises Deleted so
 * the owning list can drop the row. EmployeeName and AppliesTo are derived from EmployeeRef on
 * each read.
 */
namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    using System;
    using System.ComponentModel;
    using Omu.ValueInjecter;
    using Omu.ValueInjecter.Utils;

    public class PeriodLockRecordViewModel : INotifyPropertyChanged
    {
        private readonly DbManager dbManager;
        private bool editDirectly;
        private PeriodLockRecord record;
        private PeriodLockRecord workingRecord;

        /// <summary>
        /// editDirectly is still false when Record is set, so a copy is made and then dropped when
        /// EditDirectly becomes true. New instances therefore start in direct mode.
        /// </summary>
        public PeriodLockRecordViewModel(DbManager dbManager, PeriodLockRecord record)
        {
            this.dbManager = dbManager;
            Record = record;
            EditDirectly = true;
        }

        public PeriodLockRecord Record
        {
            get
            {
                return record;
            }

            set
            {
                if (object.Equals(record, value))
                {
                    return;
                }

                record = value;

                // In buffered mode a new record gets a fresh copy, which discards edits made to
                // the old one.
                if (!editDirectly)
                {
                    workingRecord = new PeriodLockRecord();
                    workingRecord.InjectFrom(record);
                }

                // Any wrapped property may have changed, so all of them are announced. The loop
                // below also announces each property name of the record type, which repeats some
                // of these names.
                OnPropertyChanged("WorkingRecord");
                OnPropertyChanged("Id");
                OnPropertyChanged("FromDate");
                OnPropertyChanged("ToDate");
                OnPropertyChanged("Locked");
                OnPropertyChanged("EmployeeRef");
                OnPropertyChanged("AppliesTo");
                OnPropertyChanged("EmployeeName");
                OnPropertyChanged("User");
                OnPropertyChanged("Created");
                OnPropertyChanged("Record");

                foreach (var prop in record.GetProps())
                {
                    OnPropertyChanged(prop.Name);    
                }
            }
        }

        /// <summary>
        /// The record that getters read and setters write: Record itself in direct mode, the copy
        /// otherwise.
        /// </summary>
        private PeriodLockRecord WorkingRecord
        {
            get
            {
                return EditDirectly ? Record : workingRecord;
            }
        }

        public bool EditDirectly
        {
            get
            {
                return editDirectly;
            }

            set
            {
                if (editDirectly == value)
                {
                    return;
                }

                // Leaving direct mode takes a snapshot of Record. Entering direct mode drops the
                // copy, so edits that were not committed are lost.
                if (editDirectly && !value)
                {
                    workingRecord = new PeriodLockRecord();
                    workingRecord.InjectFrom(Record);
                }
                else if (!editDirectly & value)
                {
                    workingRecord = null;
                }

                editDirectly = value;

                OnPropertyChanged("WorkingRecord");
                OnPropertyChanged("Id");
                OnPropertyChanged("FromDate");
                OnPropertyChanged("ToDate");
                OnPropertyChanged("Locked");
                OnPropertyChanged("EmployeeRef");
                OnPropertyChanged("AppliesTo");
                OnPropertyChanged("EmployeeName");
                OnPropertyChanged("User");
                OnPropertyChanged("Created");
                OnPropertyChanged("EditDirectly");
            }
        }

        public AppliesTo AppliesTo
        {
            get
            {
                // 0 means company-wide; any other number means one employee.
                return EmployeeRef != 0 ? AppliesTo.Employee : AppliesTo.Global;
            }
        }

        public int Id
        {
            get
            {
                return WorkingRecord.Id;
            }
        }

        public DateTime FromDate
        {
            get
            {
                return WorkingRecord.FromDate;
            }

            set
            {
                // Each setter compares with the current value first, so assigning the same value
                // raises no notice.
                if (DateTime.Equals(FromDate, value))
                {
                    return;
                }

                WorkingRecord.FromDate = value;
                OnPropertyChanged("FromDate");
            }
        }

        public DateTime ToDate
        {
            get
            {
                return WorkingRecord.ToDate;
            }

            set
            {
                if (DateTime.Equals(ToDate, value))
                {
                    return;
                }

                WorkingRecord.ToDate = value;
                OnPropertyChanged("ToDate");
            }
        }

        public bool Locked
        {
            get
            {
                return WorkingRecord.Locked;
            }

            set
            {
                if (Locked == value)
                {
                    return;
                }

                WorkingRecord.Locked = value;
                OnPropertyChanged("Locked");
            }
        }

        public int EmployeeRef
        {
            get
            {
                return WorkingRecord.EmployeeRef;
            }

            set
            {
                if (EmployeeRef == value)
                {
                    return;
                }

                WorkingRecord.EmployeeRef = value;
                OnPropertyChanged("AppliesTo");
                OnPropertyChanged("EmployeeName");
                OnPropertyChanged("EmployeeRef");
            }
        }

        public string EmployeeName
        {
            get
            {
                // Queried through DbManager on every read, and announced again whenever
                // EmployeeRef changes.
                return dbManager.GetEmployeeName(EmployeeRef);
            }
        }

        public int User
        {
            get
            {
                return WorkingRecord.User;
            }

            set
            {
                if (User == value)
                {
                    return;
                }

                WorkingRecord.User = value;
                OnPropertyChanged("User");
            }
        }

        public DateTime Created
        {
            get
            {
                return WorkingRecord.Created;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Commit()
        {
            // In direct mode the edits already live on Record, so there is nothing to copy.
            if (!EditDirectly)
            {
                Record.InjectFrom(workingRecord);
            }
        }

        public event EventHandler Deleted;

        protected void OnDeleted()
        {
            if (Deleted != null)
            {
                Deleted(this, new EventArgs());
            }
        }

        public void Delete()
        {
            // The database row is deleted first, and listeners hear Deleted only if DeleteRecord
            // returns without throwing.
            dbManager.DeleteRecord(Record.Id);
            OnDeleted();
        }

        public void Update()
        {
            // Writes Record, not the copy. In buffered mode Commit must run first, or pending
            // edits are not saved.
            dbManager.UpdateRecord(Record);
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
