/*
 * Hosts the category grid for one employee at a time. SetCurrent must run before Save, because it
 * builds the MainViewModel that loads the categories and feeds the grid. Save then writes every
 * row back and stamps the employee as edited. BoolGridEdited turns true when the checkbox handler
 * runs and false after each load or save.
 */
using System.Windows;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Timereg.Employee.Category.GUI.ViewModels;
using Omu.ValueInjecter;

namespace Fennotor.Timereg.Employee.Category.GUI
{
    public partial class MainWindow {
        #region Fields (2) 

        private readonly IUniClientConnection m_connection;
        private int m_EmployeeNumber;
        private MainViewModel m_viewModel;

        #endregion Fields 

        #region Constructors (1) 

        public MainWindow(IUniClientConnection conn) {
            this.BoolGridEdited = false;
            this.m_connection = conn;
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (2) 

        public bool BoolGridEdited { get; set; }

        #endregion Properties 

        #region Public Methods (2) 

        public void SetCurrent(int id)
        {
            this.m_EmployeeNumber = id;
            // A new view model on each call drops the previous employee's rows; it still loads
            // from the database for id 0, whose grid is then shown empty.
            this.m_viewModel = new MainViewModel(this.m_connection, this.m_EmployeeNumber);
            this.m_viewModel.Refresh();
            if (id == 0) {
                this.Grid.ItemsSource = new Xceed.Wpf.DataGrid.DataGridCollectionView(new System.Collections.ObjectModel.ObservableCollection<CategoryViewModel>());        
            }
            else {
                this.Grid.ItemsSource = new Xceed.Wpf.DataGrid.DataGridCollectionView(m_viewModel.Records);
            }
            this.BoolGridEdited = false;
        }

        public void Save()
        {
            // Every row is written, changed or not; the insert-if-absent and delete queries leave
            // an unchanged row's link as it was.
            foreach (var model in m_viewModel.Records) {
                this.EditRecord(model);
            }
            m_viewModel.ForceEmployeeUpdate();
            this.BoolGridEdited = false;
        }

        #endregion Public Methods 

        #region Private Methods (2) 

        private void EditRecord(CategoryViewModel categoryViewModel)
        {
            // InjectFrom copies the matching properties into a fresh CategoryObject, and assigning
            // it to Record raises a change notice for each property before the save.
            var ecObj = new CategoryObject();
            ecObj.InjectFrom(categoryViewModel.Record);
            categoryViewModel.Record = ecObj;
            categoryViewModel.SaveRecord();
        }
        
        private void ItemCheckbox_Set(object sender, RoutedEventArgs e)
        {
            this.BoolGridEdited = true;
        }

        #endregion Private Methods 
    } // MainWindow
} // Fennotor.Timereg.Employee.Category.GUI
