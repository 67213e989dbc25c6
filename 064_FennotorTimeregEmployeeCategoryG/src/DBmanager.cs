/*
 * Reads and writes one employee's category links through the given connection, and every query
 * uses the employee number fixed at construction. GetAllRecords lists each category, flagged by
 * whether a link exists. UpdateRecord adds or removes one link according to a record's Checked
 * flag. ForceEmployeeUpdate stamps the employee's last-edit time. Each method catches its own
 * exceptions and shows them in a message box instead of throwing.
 */
namespace Fennotor.Timereg.Employee.Category.GUI
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Fennotor.Interop.UniV3.UserConnections;

    public class DBmanager
    {
        #region Fields (2) 

        private readonly IUniClientConnection m_connection;
        private readonly int m_employeeNumber;

        #endregion Fields 

        #region Constructors (1) 

        public DBmanager(IUniClientConnection connection, int empID) {
            m_connection = connection;
            m_employeeNumber = empID;
        }

        #endregion Constructors 

        #region Public Methods (3) 

        public List<CategoryObject> GetAllRecords()
        {
            // If reading fails, the caller still gets the rows read before the failure.
            List<CategoryObject> temp = new List<CategoryObject>();

            //gets records
            const string GetAllRecordsQuery = @"
SELECT ec.ID, ec.CategoryName, 1 as ischecked
FROM t..Employee_Category ec
INNER JOIN t..Employee_Category_link ecl ON ec.ID=ecl.EmployeeCategoryRef
WHERE ecl.EmployeeNumberRef=@1
UNION
SELECT ec.ID, ec.CategoryName, 0 as ischecked
FROM t..Employee_Category ec
WHERE NOT EXISTS(SELECT * FROM t..Employee_Category_link ecl1 WHERE ecl1.EmployeeNumberRef=@1 AND ecl1.EmployeeCategoryRef=ec.ID)";
            // The first UNION half returns linked categories flagged 1 and the second returns
            // categories with no link for this employee flagged 0, so a category falls in only one
            // half.
            try {
                using (var reader = m_connection.ExecuteReader(GetAllRecordsQuery, m_employeeNumber)) {
                    while (reader.Read())
                    {
                        int id = Convert.ToInt32(reader["id"]);
                        // The SQL literals come back as int, so the unboxing cast holds; any value
                        // other than 1 reads as unchecked.
                        bool chck = ((int)reader["ischecked"] == 1);
                        string name = (string)reader["CategoryName"];

                        CategoryObject item = new CategoryObject {ID = id, Checked = chck, Name = name};
                        temp.Add(item);
                    }
                }
            }
            catch (Exception ex){
                MessageBox.Show("employee categories \n GetAllRecords \n" + ex.Message);
            }
            return temp;
        }

        public void UpdateRecord(CategoryObject record)
        {
            string UpdateQuery;
            object[] parameters;
            // Inserting only when the link is absent keeps repeated saves of a checked record from
            // adding duplicate links.
            if (record.Checked) {
                //add new
                UpdateQuery = @"if not exists(SELECT * FROM t..Employee_Category_link ecl1 WHERE ecl1.EmployeeNumberRef=@2 AND ecl1.EmployeeCategoryRef=@1)
INSERT INTO t..Employee_Category_link (EmployeeCategoryRef, EmployeeNumberRef) VALUES (@1,@2)";
                // The array order follows the @n numbers: for category 5 and employee 42 the
                // insert gets {5, 42} and the delete gets {42, 5}.
                parameters = new object[] { record.ID, m_employeeNumber };
            }
            else {
                //remove
                UpdateQuery = "DELETE FROM t..Employee_Category_link WHERE EmployeeNumberRef=@1 AND EmployeeCategoryRef=@2";
                parameters = new object[] { m_employeeNumber, record.ID };
            }
            try {
                m_connection.Execute(UpdateQuery, parameters);
            }
            catch (Exception ex) {
                MessageBox.Show("employee categories \n UpdateRecord \n "+ex.Message);
            }
        }

        public void ForceEmployeeUpdate() {
            // Employee number 0 gets an empty grid in MainWindow, and here it skips the stamp.
            if (m_employeeNumber == 0) return;
            try {
                const string ForceEmployeeUpdateQuery = "UPDATE c..tl_Employee SET LastEdit = getdate() WHERE EmployeeNumber=@1";
                m_connection.Execute(ForceEmployeeUpdateQuery, m_employeeNumber);
            }
            catch(Exception ex) {
                MessageBox.Show("DBManager.ForceEmployeeUpdate: " + ex.Message);
            }
        }

        #endregion Public Methods 
    } // DBManager
} // Fennotor.Timereg.Employee.Category.GUI
