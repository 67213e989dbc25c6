/*
 * Holds one row of registered hours: who worked, on which date, for which customer and time type,
 * with the time span, a sum, item number and text.
 */
using System;

namespace ObveDorOrderInvoiceGroupsLib
{
    public class HoursRecord
    {
        public int Id { get; set; }
        public string ToTime { get; set; }
        public string FromTime { get; set; }
        public int EmployeeNr { get; set; }
        public string EmployeeName { get; set; }
        public DateTime Date { get; set; }
        public int TimeartNr { get; set; }
        public string TimeartName { get; set; }
        public int CustomertNr { get; set; }
        public string CustomerName { get; set; }
        public double Sum { get; set; }
        public string Itemnr { get; set; }
        public string Text { get; set; }
    }
}
