/*
 * Checks that a nonzero order number is an Ordrenr in c..ORDRE; the closed flag is not consulted.
 * OrderValidationRule does the parsing, zero handling and caching.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Order
{
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class OrderExistsValidationRule : OrderValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public OrderExistsValidationRule(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        public override ValidationResult DoValidateOrder(int orderRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // The EXISTS query returns at most one row, so a non-null scalar is the whole
                // success signal.
                var orderExists = (connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM c..ORDRE WHERE Ordrenr = @0);", orderRef) != null);
                if (!orderExists)
                {
                    return new ValidationResult(false, "Ordren eksisterer ikke.");
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
