/*
 * Checks that a nonzero HourActivity number is an ActivityID in t..Activities, using one query on
 * a freshly opened connection per uncached value. HourActivityValidationRule handles parsing, zero
 * and caching.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.HourActivity
{
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class HourActivityExistsValidationRule : HourActivityValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public HourActivityExistsValidationRule(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        public override ValidationResult DoValidateHourActivity(int hourActivityRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // Only existence counts here; the NotActive flag is checked by
                // HourActivityNotEndedValidationRule.
                bool hourActivityExists = (connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM t..Activities WHERE ActivityID = @0);", hourActivityRef) != null);
                if (!hourActivityExists)
                {
                    return new ValidationResult(false, "Timeart eksisterer ikke.");
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
