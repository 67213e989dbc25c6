/*
 * Describes one searchable column. Name prefixes the SQL parameter name, Description and Field go
 * to the filter calls, and ComparisonOperator and Visible decide which rows Setup seeds. The
 * parameterless constructor leaves the operator at None, while the three-argument constructor sets
 * Contains.
 */
namespace Fennotor.Common.UserInterfaces.Searches
{
    using Fennotor.Interop.UniV3.Layouts;

    public class SearchCriteria
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Field { get; set; }

        public ComparisonOperator ComparisonOperator { get; set; }
        public bool Visible { get; set; }

        public SearchCriteria()
        {
        }

        public SearchCriteria(string name, string description, string field)
            : this()
        {
            this.Name = name;
            this.Description = description;
            this.Field = field;
            this.ComparisonOperator = ComparisonOperator.Contains;
        }
    }
}
