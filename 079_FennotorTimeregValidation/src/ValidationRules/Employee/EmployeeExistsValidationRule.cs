/*
 * Confirms that a nonzero employee number exists as EmployeeNumber in c..tl_Employee.
 * EmployeeValidationRule handles parsing, the zero case and the one-minute cache before this query
 * runs.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Employee
{
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class EmployeeExistsValidationRule : EmployeeValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public EmployeeExistsValidationRule(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        public override ValidationResult DoValidateEmployee(int employeeRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // Only presence is tested here; ended status is read from a different table by
                // EmployeeNotEndedValidationRule.
                bool employeeExists = (connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM c..tl_Employee WHERE EmployeeNumber = @0);", employeeRef) != null);
                if (!employeeExists)
                {
                    return new ValidationResult(false, "Ansatt eksisterer ikke.");
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
