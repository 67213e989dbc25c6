/*
 * Holds one category row for an employee: its ID, display name and whether the employee is linked
 * to it.
 */
namespace Fennotor.Timereg.Employee.Category.GUI {
    public class CategoryObject {
        #region Properties (3) 

        public bool Checked { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }

        #endregion Properties 
    } // CategoryObject

        
 
} // Fennotor.Timereg.Employee.Category.GUI
