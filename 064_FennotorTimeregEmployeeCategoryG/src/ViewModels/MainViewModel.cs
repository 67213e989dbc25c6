/*
 * Loads one employee's categories into a collection of row view models and forwards the last-edit
 * stamp to DBmanager. The constructor fixes the employee number and creates one DBmanager that
 * every row shares. Refresh must run before AddRecord, because Records stays null until it does.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.Employee.Category.GUI.ViewModels
{
    class MainViewModel {
        #region Fields (2) 

        private readonly IUniClientConnection m_connection;
        private readonly DBmanager m_dbManager;
        private readonly int m_employeeNumber;

        #endregion Fields 

        #region Constructors (1) 

        public MainViewModel(IUniClientConnection conn, int empID) {
            m_connection = conn;
            m_employeeNumber = empID;
            m_dbManager = new DBmanager(m_connection, m_employeeNumber);
        }

        #endregion Constructors 

        #region Properties (1) 

        public ObservableCollection<CategoryViewModel> Records { get; private set; }

        #endregion Properties 

        #region Public Methods (3) 

        public void Refresh() {
            // A new collection replaces the old one, so anything still bound to the previous
            // Records keeps showing the old rows.
            Records = new ObservableCollection<CategoryViewModel>();

            var temp_records = m_dbManager.GetAllRecords();
            foreach (var item in temp_records) {
                AddRecord(item);
            }
        }

        public void AddRecord(CategoryObject record) {
            // Each row gets the shared DBmanager, so its SaveRecord writes links for this
            // employee.
            var recordViewModel = new CategoryViewModel(m_dbManager, record, m_connection);
            Records.Add(recordViewModel);
        }

        void recordViewModel_Deleted(object sender, EventArgs e) {
            var vm = sender as CategoryViewModel;
            Records.Remove(vm);
        }

        public void ForceEmployeeUpdate() {
            m_dbManager.ForceEmployeeUpdate();
        }

        #endregion Public Methods 
    }
}
