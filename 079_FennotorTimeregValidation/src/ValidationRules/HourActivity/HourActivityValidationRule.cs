/*
 * Normalizes the bound value into an HourActivity number. Ints are taken directly, and other
 * values go through int.TryParse on ToString. Text that does not parse fails before any database
 * work. A number of 0 stands for an empty field and is valid.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.HourActivity
{
    using System.Windows.Controls;

    public abstract class HourActivityValidationRule : CachingValidationRule
    {
        public abstract ValidationResult DoValidateHourActivity(int hourActivityRef);

        protected sealed override ValidationResult DoValidate(object value)
        {
            int hourActivityRef;
            if (value is int)
            {
                hourActivityRef = (int)value;
            }
            else if (!int.TryParse(value.ToString(), out hourActivityRef))
            {
                return new ValidationResult(false, "Verdien er ikke et gyldig timeartnr.");
            }

            if (hourActivityRef == 0)
            {
                // 0 means empty, which is allowed.
                return ValidationResult.ValidResult;
            }

            return this.DoValidateHourActivity(hourActivityRef);
        }
    }
}
