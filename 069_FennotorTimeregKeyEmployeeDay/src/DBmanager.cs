/*
 * Reads time registration data for one employee from the database and shapes it into objects for
 * display, using connections made by an injected factory. GetEmployeeDayRows builds one row per
 * calendar day in a date range. Each row sums that day's registered amounts and payroll amounts by
 * category, and Saturdays and Sundays are marked. GetInfoForHeader looks up the employee and date
 * behind a single transaction id. Each method opens and disposes its own connection, so the class
 * keeps no state besides the factory. Both methods catch every exception, show its message in a
 * box and return an empty result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennotor.Connections;
using Fennotor.Connections.Extensions;
using Fennotor.Connections.Uni;

namespace Fennotor.Timereg.Key.EmployeeDay
{
    public class DBmanager
    {
        /// <summary>
        /// Every query creates a new connection from this factory and disposes it when the query is
        /// done.
        /// </summary>
        private readonly IFennotorUniConnectionFactory m_connectionfactory;

        public DBmanager(IFennotorUniConnectionFactory connfact)
        {
            this.m_connectionfactory = connfact;
        }

        /// <summary>
        /// Returns one row per day from datefrom through dateto for the employee, in date order.
        /// Because each sum is wrapped in ISNULL, a day with no registrations still gets a row with
        /// all amounts 0.
        /// </summary>
        public List<EmployeeDayRow> GetEmployeeDayRows(int employeeRef, DateTime? datefrom, DateTime? dateto)
        {
            try
            {
                // A missing bound defaults to the current moment, so when both bounds are null the
                // range covers at most today.
                if (!datefrom.HasValue)
                    datefrom = DateTime.Now;
                if (!dateto.HasValue)
                    dateto = DateTime.Now;

                var list = new List<EmployeeDayRow>();

                // set datefirst 1 makes DATEPART(dw) count Monday as 1 and Sunday as 7, which
                // DayInt, DayName and the weekend check below rely on. The derived table td forms
                // day offsets a.a + 10*b.a + 100*c.a from three digit tables, giving 0 to 999; for
                // example, digits 3, 2, 1 give 123 days after @1. At most 1000 days are therefore
                // produced, whatever dateto is. An employee with an LN_EmployeeDetails row whose
                // EmpStatus is non-zero is filtered out entirely and yields no rows.
                var sql = @"set dateformat dmy; set datefirst 1;


SELECT
 tle.EmployeeNumber AS EmployeeNumber
 , cn.Name AS EmployeeName
 , isnull(td.occDay,GETDATE()) AS date
 , DATENAME(dw,td.occday) as weekdayname
 , DATEPART(dw,td.occday) as weekday
 , DATEPART(ISOWK,td.occday) as weeknumber

  , ISNULL((SELECT SUM(tm1.Amount)
 FROM ty..TransMain AS tm1
 WHERE tm1.tl_EmployeeRef = tle.EmployeeNumber
 AND tm1.Date = td.occDay
 ), 0) AS Amount

 , ISNULL((SELECT SUM(tm1.Amount)
 FROM ty..TransMain AS tm1
 INNER JOIN t..Activities AS a1 ON a1.ActivityID = tm1.ActivitiesRef
 LEFT JOIN t..ActivityTypes AS at1 ON at1.ActivityType = a1.ActivityType
 WHERE at1.Statistic=2
 AND tm1.tl_EmployeeRef = tle.EmployeeNumber
 AND tm1.Date = td.occDay
 ), 0) AS AmountHours

  , ISNULL((SELECT SUM(tm1.Amount)
 FROM ty..TransMain AS tm1
 INNER JOIN t..Activities AS a1 ON a1.ActivityID = tm1.ActivitiesRef
 LEFT JOIN t..ActivityTypes AS at1 ON at1.ActivityType = a1.ActivityType
 WHERE at1.Statistic=3
 AND tm1.tl_EmployeeRef = tle.EmployeeNumber
 AND tm1.Date = td.occDay
 ), 0) AS AmountAnnetHours

  , ISNULL((SELECT SUM(tp1.Amount)
 FROM ty..TransMain AS tm1
LEFT JOIN ty..TransPayroll AS tp1 ON tp1.TransMainRef = tm1.ID
 WHERE tm1.tl_EmployeeRef = tle.EmployeeNumber
 AND tm1.Date = td.occDay
 ), 0) AS PayrollAmount

   , ISNULL((SELECT SUM(tp1.Amount)
 FROM ty..TransMain AS tm1
LEFT JOIN ty..TransPayroll AS tp1 ON tp1.TransMainRef = tm1.ID
INNER JOIN t..Payroll AS p1 ON p1.ID = tp1.GridColRef
WHERE ISNULL(p1.Type,0) = 1
 AND tm1.tl_EmployeeRef = tle.EmployeeNumber
 AND tm1.Date = td.occDay
 ), 0) AS PayrollAmountNormal

   , ISNULL((SELECT SUM(tp1.Amount)
 FROM ty..TransMain AS tm1
LEFT JOIN ty..TransPayroll AS tp1 ON tp1.TransMainRef = tm1.ID
INNER JOIN t..Payroll AS p1 ON p1.ID = tp1.GridColRef
WHERE ISNULL(p1.Type,0) = 6
 AND tm1.tl_EmployeeRef = tle.EmployeeNumber
 AND tm1.Date = td.occDay
 ), 0) AS PayrollAmountFlex


 FROM c..tl_Employee AS tle
 INNER JOIN c..c_name AS cn ON cn.ID = tle.NameID
 ,
 (SELECT dateadd(dd,(a.a + (10 * b.a) + (100 * c.a)), @1) AS occDay
 FROM (SELECT 0 AS A UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS A
 CROSS JOIN (SELECT 0 AS A UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS B
 CROSS JOIN (SELECT 0 AS A UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS C
 )AS td

 WHERE
 NOT EXISTS (SELECT * FROM y..LN_EmployeeDetails AS lne1 WHERE lne1.EmpNo = tle.EmployeeNumber AND ISNULL(lne1.EmpStatus,0)<>0)
 AND DATEPART(dw,td.occDay) IN (1,2,3,4,5,6,7)
  AND tle.EmployeeNumber = @0 AND td.OccDay BETWEEN @1 AND @2

 ORDER BY td.occDay



";
                using (var conn = this.m_connectionfactory.CreateConnection())
                {
                    conn.Open();
                    // The three arguments fill @0, @1 and @2 in that order: the employee number,
                    // then the start and end of the range.
                    using (var sdr = conn.ExecuteReader(sql, employeeRef, datefrom.Value, dateto.Value))
                        while (sdr.Read())
                        {
                            // Every amount is rounded to two decimals here, before any display
                            // formatting; for example, 7.456 becomes 7.46.
                            var row = new EmployeeDayRow()
                            {
                                Week = Convert.ToInt32(sdr["weeknumber"]),
                                DayInt = Convert.ToInt32(sdr["weekday"]),
                                Date = Convert.ToDateTime(sdr["Date"]),

                                AmountRegistered = Math.Round(Convert.ToDecimal(sdr["Amount"]), 2),
                                AmountHours = Math.Round(Convert.ToDecimal(sdr["AmountHours"]), 2),
                                AmountOther = Math.Round(Convert.ToDecimal(sdr["AmountAnnetHours"]), 2),
                                AmountSalary = Math.Round(Convert.ToDecimal(sdr["PayrollAmount"]), 2),
                                AmountSalaryNormal = Math.Round(Convert.ToDecimal(sdr["PayrollAmountNormal"]), 2),
                                AmountSalaryFlex = Math.Round(Convert.ToDecimal(sdr["PayrollAmountFlex"]), 2),
                            };

                            // With datefirst 1, values 6 and 7 are Saturday and Sunday, so those
                            // rows are flagged as Holiday.
                            switch (row.DayInt)
                            {
                                case 6:
                                case 7:
                                    row.Holiday = true;
                                    break;
                                default:
                                    break;
                            }

                            list.Add(row);
                        }
                }
                return list;
            }
            catch (Exception ex)
            {
                // Any failure shows only as a message box, and the caller receives an empty list,
                // the same result as a range with no rows.
                System.Windows.MessageBox.Show("GetEmployeeDayRows \n " + ex.Message);
                return new List<EmployeeDayRow>();
            }
        }

        /// <summary>
        /// Looks up the employee number, name and date of one transaction for a header display. The
        /// date falls back to the current date when the transaction has none, and the name falls
        /// back to an empty string.
        /// </summary>
        public InfoTransmain GetInfoForHeader(int transmainid)
        {
            try
            {
                var sql = @"select
tl_EmployeeRef
, (select cn1.Name from c..tl_Employee tl1 left join c..c_Name cn1 on cn1.ID=tl1.NameID where tm.tl_EmployeeRef=tl1.EmployeeNumber) as name
, isnull(tm.Date, getdate()) as Date
from ty..TransMain tm where tm.ID=@0";

                using (var conn = this.m_connectionfactory.CreateConnection())
                {
                    conn.Open();
                    using (var sdr = conn.ExecuteReader(sql, transmainid))
                        while (sdr.Read())
                        {
                            // Only the first row is read, since the method returns as soon as that
                            // row is built.
                            return new InfoTransmain()
                            {
                                EmployeeRef = Convert.ToInt32(sdr["tl_EmployeeRef"]),
                                EmployeeName = sdr["name"]?.ToString() ?? "",
                                Date = Convert.ToDateTime(sdr["Date"]),
                                TransmainRef = transmainid
                            };
                        }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("GetInfoForHeader\n" + ex.Message);
            }
            // Reached when no transaction has the id or when an exception was caught, so callers
            // must handle null.
            return null;
        }
    }
}
