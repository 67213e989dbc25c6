/*
 * Validates a number within one dimension type, fixed at construction. A nonzero value must have a
 * y..Dimensjon row for that DimType and DimTall, and that row must have Ended as 0 or NULL.
 * Failure messages use the dimension's display name, read once from y..Dimensjonstype and kept for
 * the rule's lifetime. When that lookup yields no string, the name is "DimN".
 * SharedValidationRules creates one instance for each of types 1 to 10.
 */
namespace Fennotor.Timereg.Validation.ValidationRules
{
    using System;
    using System.Data.Common;
    using Fennotor.Connections.Extensions;
    using Fennotor.Timereg.Data;
    using System.Windows.Controls;
    using Fennotor.Timereg.Data.Extensions;

    public class DimensionValidationRule : CachingValidationRule
    {
        private readonly ITimeregDbConnectionFactory connectionFactory;
        private readonly int dimType;
        /// <summary>
        /// Filled lazily by DimName; null means not yet looked up.
        /// </summary>
        private string dimName;

        public DimensionValidationRule(ITimeregDbConnectionFactory connectionFactory, int dimType)
        {
            this.connectionFactory = connectionFactory;
            this.dimType = dimType;
        }

        private string DimName
        {
            get
            {
                if (this.dimName == null)
                {
                    // Example: for dimType 3 with no Navn row, the name becomes "Dim3". The
                    // fallback is stored too, so the query runs at most once per instance unless
                    // it throws.
                    this.dimName = this.GetDimName() ?? String.Format("Dim{0}", this.dimType);
                }
                return this.dimName;
            }
        }

        protected virtual string GetDimName()
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                return connection.ExecuteScalar("SELECT Navn FROM y..Dimensjonstype WHERE ID = @0;", this.dimType) as string;
            }
        }

        protected virtual ValidationResult DoValidateDimension(int dimRef)
        {
            using (var connection = this.connectionFactory.OpenConnection())
            {
                // Two separate queries tell a missing number from an ended one, so each gets its
                // own message; both run on the same open connection.
                var exists = connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM y..Dimensjon WHERE DimType = @0 AND DimTall = @1);", this.dimType, dimRef) != null;
                if (!exists)
                {
                    return new ValidationResult(false, String.Format("{0} eksisterer ikke.", this.DimName));
                }

                var isActive = connection.ExecuteScalar("SELECT 1 WHERE EXISTS(SELECT * FROM y..Dimensjon WHERE DimType = @0 AND DimTall = @1 AND ISNULL(Ended,0) = 0);", this.dimType, dimRef) != null;
                if (!isActive)
                {
                    return new ValidationResult(false, String.Format("{0} er avsluttet.", this.DimName));
                }
            }

            return ValidationResult.ValidResult;
        }

        protected sealed override ValidationResult DoValidate(object value)
        {
            int dimRef;
            if (value is int)
            {
                dimRef = (int)value;
            }
            else if (!int.TryParse(value.ToString(), out dimRef))
            {
                // This message also needs DimName, so a parse failure can trigger the name query.
                // With the fallback name, "x" yields a message containing "dim3nr".
                return new ValidationResult(false, String.Format("Verdien er ikke et gyldig {0}nr.", this.DimName.ToLower()));
            }

            if (dimRef == 0)
            {
                // 0 means empty, which is allowed.
                return ValidationResult.ValidResult;
            }

            return this.DoValidateDimension(dimRef);
        }
    }
}
