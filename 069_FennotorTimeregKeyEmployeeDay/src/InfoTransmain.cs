using System;

namespace Fennotor.Timereg.Key.EmployeeDay
{
    /// <summary>
    /// Header data for one TransMain record, filled by GetInfoForHeader.
    /// </summary>
    public class InfoTransmain
    {
        /// <summary>
        /// employee reference (EmployeeNumber)
        /// </summary>
        public int EmployeeRef { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// The date for the transforing
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// Holds the ID that was passed in, not a value read back from the database.
        /// </summary>
        public int TransmainRef { get; set; }
    }
}
