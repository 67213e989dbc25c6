/*
 * Turns the bound value into a customer number before the concrete check. A boxed int passes
 * straight through, and other values are parsed from ToString. For example, "42" gives 42, while
 * "abc" fails with a message. A value of 0 counts as an empty field and is valid without a query.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Customer
{
    using System.Windows.Controls;

    public abstract class CustomerValidationRule : CachingValidationRule
    {
        public abstract ValidationResult DoValidateCustomer(int customerRef);

        protected sealed override ValidationResult DoValidate(object value)
        {
            int customerRef;
            if (value is int)
            {
                customerRef = (int)value;
            }
            else if (!int.TryParse(value.ToString(), out customerRef))
            {
                return new ValidationResult(false, "Verdien er ikke et gyldig kundenr.");
            }

            if (customerRef == 0)
            {
                // 0 means empty, which is allowed.
                return ValidationResult.ValidResult;
            }

            return this.DoValidateCustomer(customerRef);
        }
    }
}
