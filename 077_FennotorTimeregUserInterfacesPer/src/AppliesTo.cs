/*
 * Scope of a period lock: company-wide, or one employee only.
 */
namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    public enum AppliesTo {
        Global,
        Employee
    }
}
