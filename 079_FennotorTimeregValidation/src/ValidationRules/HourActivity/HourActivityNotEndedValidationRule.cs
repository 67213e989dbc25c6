/*
 * Fails a nonzero HourActivity number unless t..Activities has a row with that ActivityID whose
 * NotActive is 0 or NULL.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.HourActivity
{
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class HourActivityNotEndedValidationRule : HourActivityValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public HourActivityNotEndedValidationRule(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        public override ValidationResult DoValidateHourActivity(int hourActivityRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // ISNULL maps a missing flag to 0, so rows with a NULL NotActive count as active.
                // An ActivityID with no row also fails here, with the same message as an ended
                // one.
                var hourActivityActive = (connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM t..Activities WHERE ActivityID = @0 AND ISNULL(NotActive,0) = 0);", hourActivityRef) != null);
                if (!hourActivityActive)
                {
                    return new ValidationResult(false, "Timeart er avsluttet.");
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
