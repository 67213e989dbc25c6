/*
 * Fetches one payroll run for export. A single query sums transaction amounts per year, employee,
 * salary type, rate, department, order and remarks, and returns the result as a DataTable for
 * MainViewModel to write. An empty result and a failed query are both shown in a message box and
 * returned as null, so callers need only a null check.
 */
using System;
using System.Data;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.PayrollExport.GUI
{
    public class DBmanager
    {
        readonly IUniClientConnection m_connection;

        public DBmanager(IUniClientConnection conn)
        {
            m_connection = conn;
        }

        public DataTable GetPayrollData(int id, int taxtype)
        {
            DataTable dt = new DataTable();

            try
            {
                string sql = @"
SELECT YEAR(tm.date) AS Lønnsår
, TM.tl_EmployeeRef AS Ansattnr
, P.SalaryType AS Lønnsart
, TM.Remarks AS LønnsartNavn
, '' AS Grunnlag
, CONVERT(DECIMAL(15,2),(ROUND(SUM(TP.Amount),2))) AS Antall
, CONVERT(DECIMAL(15,2),(ROUND(TP.PayrollPrice,2))) AS Sats
, '' AS Beløp
, '' AS Prosj
, NULLIF(TM.DepartmentRef,0) AS Ekstra1
, '' AS Ekstra2
, NULLIF(TM.OrderRef,0) AS Ekstra3
, @2 AS Trekkode
FROM ty..TransPayroll TP
INNER JOIN ty..TransMain TM ON TP.TransMainRef=TM.ID
INNER JOIN t..Payroll P ON TP.GridColRef=P.ID
WHERE TP.GroupPayrollRef = @1
GROUP BY YEAR(TM.Date), TM.tl_EmployeeRef, P.SalaryType, TP.PayrollPrice, TM.DepartmentRef, TM.OrderRef, TM.Remarks";

                dt = m_connection.ExecuteDataTable(sql, id, taxtype);
                if (dt.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Det er ingen treff for dette ID");
                    return null;
                }

                return dt;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("GetPayrollData : ID= '" + id.ToString() + "'\n" + ex.Message);
                return null;
            }
        }
    }
}
