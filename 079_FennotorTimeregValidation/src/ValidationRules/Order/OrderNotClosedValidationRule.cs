/*
 * Requires a c..ORDRE row with the given Ordrenr and an ms_avsluttet of 0 or NULL, so a closed
 * order and an unknown order both fail with the same message.
 */
namespace Fennotor.Timereg.Validation.ValidationRules.Order
{
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class OrderNotClosedValidationRule : OrderValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;

        public OrderNotClosedValidationRule(ITimeregDbConnectionFactory connectionFactory)
        {
            this.connectionFactory = connectionFactory;
        }

        public override ValidationResult DoValidateOrder(int orderRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // Results are cached per value by CachingValidationRule, so an order closed
                // elsewhere can still pass for up to a minute after its last check here.
                var orderIsOpen = (connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM c..ORDRE WHERE Ordrenr = @0 AND ISNULL(ms_avsluttet,0) = 0);", orderRef) != null);
                if (!orderIsOpen)
                {
                    return new ValidationResult(false, "Ordren er avsluttet.");
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
