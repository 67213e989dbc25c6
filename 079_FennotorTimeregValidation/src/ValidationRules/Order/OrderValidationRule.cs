/*
 * Parses the bound value into an order number before DoValidateOrder runs. Boxed ints are used
 * directly, other objects are parsed from ToString, and a failed parse returns an invalid result.
 * Zero is the empty value and is valid without a lookup.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Order
{
    using System.Windows.Controls;

    public abstract class OrderValidationRule : CachingValidationRule
    {
        public abstract ValidationResult DoValidateOrder(int orderRef);

        protected sealed override ValidationResult DoValidate(object value)
        {
            int orderRef;
            if (value is int)
            {
                orderRef = (int)value;
            }
            else if (!int.TryParse(value.ToString(), out orderRef))
            {
                return new ValidationResult(false, "Verdien er ikke et gyldig ordrenr.");
            }

            if (orderRef == 0)
            {
                // 0 means empty, which is allowed.
                return ValidationResult.ValidResult;
            }

            return this.DoValidateOrder(orderRef);
        }
    }
}
