/*
 * One t..PeriodLock row: an Id, a From–To date range, a Locked flag, an employee reference, and
 * the creating user and creation time.
 */
using System;

namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    public class PeriodLockRecord
    {
        public int Id { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public bool Locked { get; set; }
        public int EmployeeRef { get; set; }
        public int User { get; set; }
        public DateTime Created { get; set; }
    }
}
