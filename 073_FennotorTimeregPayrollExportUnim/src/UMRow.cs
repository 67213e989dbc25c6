/*
 * Holds one payroll line, filled by Dapper from the column aliases in GetPayrollData and also
 * built by GroupRows for merged lines; dim3 to dim10 are looked up by name as dim{Id}.
 */
using System;

namespace Fennotor.Timereg.PayrollExport.Unimicro
{
    public class UMRow
    {
        public int SalaryType { get; set; }
        public int EmployeeId { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Null when the query selects no rate, which leaves the Sats cell empty.
        /// </summary>
        public decimal? Rate { get; set; }
        public string SalaryText { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int ProjectId { get; set; }
        public int DepartmentId { get; set; }
        public int AccountNumber { get; set; }
        public string Comment { get; set; }
        public int dim3 { get; set; }
        public int dim4 { get; set; }
        public int dim5 { get; set; }
        public int dim6 { get; set; }
        public int dim7 { get; set; }
        public int dim8 { get; set; }
        public int dim9 { get; set; }
        public int dim10 { get; set; }
    }
}
