/*
 * Converts the value to an employee number for DoValidateEmployee. A boxed int is used as is, and
 * anything else must parse from its ToString text. For example, "17" gives 17, while "abc" fails
 * with a message. A value of 0 is treated as an empty field and passes without any query.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Employee
{
    using System.Windows.Controls;

    public abstract class EmployeeValidationRule : CachingValidationRule
    {
        public abstract ValidationResult DoValidateEmployee(int employeeRef);

        protected sealed override ValidationResult DoValidate(object value)
        {
            int employeeRef;
            if (value is int)
            {
                employeeRef = (int)value;
            }
            else if (!int.TryParse(value.ToString(), out employeeRef))
            {
                return new ValidationResult(false, "Verdien er ikke et gyldig ansattnr.");
            }

            if (employeeRef == 0)
            {
                // 0 means empty, which is allowed.
                return ValidationResult.ValidResult;
            }

            return this.DoValidateEmployee(employeeRef);
        }
    }
}
