/*
 * Fails a nonzero employee number when y..LN_EmployeeDetails holds any row for that EmpNo with
 * EmpStatus other than 0.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Employee
{
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class EmployeeNotEndedValidationRule : EmployeeValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public EmployeeNotEndedValidationRule(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        public override ValidationResult DoValidateEmployee(int employeeRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // NOT EXISTS makes the query return its row when no such status row exists. A
                // number with no row in that table therefore passes, and so does a row whose
                // EmpStatus is NULL, because NULL <> 0 is not true. Existence is tested only by
                // EmployeeExistsValidationRule.
                bool employeeActive = (connection.ExecuteScalar("SELECT 1 WHERE NOT EXISTS(SELECT * FROM y..LN_EmployeeDetails WHERE EmpNo = @0 AND EmpStatus <> 0);", employeeRef) != null);
                if (!employeeActive)
                {
                    return new ValidationResult(false, "Ansatt er ikke aktiv.");
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
