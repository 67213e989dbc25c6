/*
 * Checks that a nonzero customer number appears as a Kontonr in c..DEBITOR, opening one connection
 * per uncached check through the injected factory; active status is not considered.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Customer
{
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class CustomerExistsValidationRule : CustomerValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public CustomerExistsValidationRule(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        public override ValidationResult DoValidateCustomer(int customerRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // A non-null scalar means the EXISTS query returned its single row. The number
                // goes in as parameter @0 rather than being spliced into the SQL text.
                bool customerExists = (connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM c..DEBITOR WHERE Kontonr = @0);", customerRef) != null);
                if (!customerExists)
                {
                    return new ValidationResult(false, "Kunde eksisterer ikke.");
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
