/*
 * Abstract base for filters, holding name, manager, description and description format. Subclasses
 * supply Generate, which returns the generated filter or null to be left out.
 */
using System.Data.SqlClient;

namespace Fennotor.Common.Utils.Filters
{
    public abstract class SqlFilter : ISqlFilter
    {
        // ### PROPERTIES ###########################################
        public string Name { get; set; }
        public ISqlFilterManager Manager { get; set; }
        public string Description { get; set; }
        public string DescriptionFormat { get; set; }

        public abstract ISqlGeneratedFilter Generate();
    }
}
