/*
 * Rejects a nonzero customer number unless c..DEBITOR has a row with that Kontonr whose Ikke_Aktiv
 * is 0 or NULL. Parsing, the zero case and caching are handled by CustomerValidationRule.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Customer
{
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class CustomerActiveValidationRule : CustomerValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public CustomerActiveValidationRule(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        public override ValidationResult DoValidateCustomer(int customerRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // SELECT 1 WHERE EXISTS yields a row only when a match exists, so a null scalar
                // means no matching row. A customer that does not exist at all also fails here,
                // with the inactive message.
                bool customerIsActive = (connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM c..DEBITOR WHERE Kontonr = @0 AND ISNULL(Ikke_Aktiv,0) = 0);", customerRef) != null);
                if (!customerIsActive)
                {
                    return new ValidationResult(false, "Kunde er ikke aktiv.");
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
