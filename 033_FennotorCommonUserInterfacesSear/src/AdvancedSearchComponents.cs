/*
 * Pairs each ComparisonOperator with its display text and keys the pairs by operator. The window
 * can then fetch an item with ComparisonOperatorItems[op], and adding a second item for the same
 * operator throws.
 */
namespace Fennotor.Common.UserInterfaces.Searches
{
    using System.Collections.ObjectModel;

    public class ComparisonOperatorItem
    {
        public ComparisonOperator ComparisonOperator { get; set; }
        public string Description { get; set; }

        public ComparisonOperatorItem(ComparisonOperator comparisonOperator, string description)
        {
            this.ComparisonOperator = comparisonOperator;
            this.Description = description;
        }
    }

    public class ComparisonOperatorItemCollection : KeyedCollection<ComparisonOperator, ComparisonOperatorItem>
    {
        protected override ComparisonOperator GetKeyForItem(ComparisonOperatorItem item)
        {
            return item.ComparisonOperator;
        }
    }

}
