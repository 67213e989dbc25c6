/*
 * Names the register type numbers 1 to 13; the sync API passes these around as plain int values.
 */
namespace Fennotor.Sync
{
    public enum SyncHandlerType
    {
        Users = 1,
        EmployeeCategories = 2,
        Employees = 3,
        Articles = 4,
        HourActivities = 5,
        HourActivityTemplates = 6,
        Orders = 7,
        Dimensions = 8,
        Projects = 9,
        SalaryTypes = 10,
        SalaryTypeTemplates = 11,
        SalaryTypeSettings = 12,
        Activities = 13
    }
}
