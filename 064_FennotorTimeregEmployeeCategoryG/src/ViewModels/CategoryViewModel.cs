/*
 * Wraps one CategoryObject as a bindable grid row. Checked, ID and Name read and write straight
 * through to the wrapped record, and change notices are raised only when the whole record is
 * replaced through Record. SaveRecord hands the current record to the shared DBmanager, which
 * links or unlinks the category according to its Checked flag.
 */
using System.ComponentModel;
using Fennotor.Interop.UniV3.UserConnections;
using Omu.ValueInjecter.Utils;

namespace Fennotor.Timereg.Employee.Category.GUI.ViewModels {
    class CategoryViewModel : INotifyPropertyChanged
    {
        #region Fields (3) 

        private readonly DBmanager m_dbManager;
        private IUniClientConnection m_connection;
        private CategoryObject m_record;

        #endregion Fields 

        #region Constructors (1) 

        public CategoryViewModel(DBmanager dbmger, CategoryObject item, IUniClientConnection conn) {
            this.Record = item;
            this.m_connection = conn;
            this.m_dbManager = dbmger;
            
        }

        #endregion Constructors 

        #region Properties (4) 

        /// <summary>
        /// Setting this changes the record but raises no PropertyChanged.
        /// </summary>
        public bool Checked
        {
            get { return Record.Checked; }
            set { Record.Checked = value; }
        }

        public int ID
        {
            get { return Record.ID; }
            set { Record.ID = value; }
        }

        public string Name
        {
            get { return Record.Name; }
            set { Record.Name = value; }
        }

        public CategoryObject Record
        {
            get { return m_record; }
            set
            {
                m_record = value;
                // GetProps lists the record's properties, whose names Checked, ID and Name match
                // this class's own, so every bound column refreshes.
                foreach (var propertyInfo in m_record.GetProps())
                {
                    OnPropertyChanged(propertyInfo.Name);
                }
            }
        }

        #endregion Properties 

        #region Public Events (1) 

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events 

        #region Private Methods (1) 

        private void OnPropertyChanged(string propertyName) {
            // The event is null when nothing has subscribed.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Private Methods 

        #region Public Methods (1) 

        public void SaveRecord()
        {
            m_dbManager.UpdateRecord(Record);
        }

        #endregion Public Methods 
    }
}
