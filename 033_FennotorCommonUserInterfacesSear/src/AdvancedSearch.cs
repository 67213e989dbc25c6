/*
 * Wraps a layout-driven search dialog. Setup reads three layouts through the connection under
 * LayoutName: "latList" defines the result grid, "latData" supplies name/value strings, and
 * "latDx" supplies the criterion definitions. It then builds an AdvancedSearchWindow and seeds one
 * criteria row for each visible definition. Show runs the dialog modally, and GetSelectedValues
 * reads one column from the rows the user picked. Setup must run first, because Show, SelectedRows
 * and GetSelectedValues all go through Window, which only Setup creates.
 */
namespace Fennotor.Common.UserInterfaces.Searches
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Fennotor.Common.Utils;
    using Fennotor.Common.Utils.Filters;
    using Fennotor.Common.Utils.ObjectExtensions;
    using Fennotor.Common.Utils.WPF;
    using Fennotor.Interop.UniV3.Layouts;
    using Fennotor.Interop.UniV3.UserConnections;

    /// <summary>
    /// None has no entry in the window's operator list. A criterion set to None therefore starts
    /// out as Contains in Setup, the default of a new criterion.
    /// </summary>
    public enum ComparisonOperator
    {
        None, Equal, Contains, Less, Greater
    }

    public class AdvancedSearch
    {
        private AdvancedSearchWindow Window;
        public IUniClientConnection Connection { get; set; }
        public string LayoutName { get; set; }
        public string ReturnColumn { get; set; }
        public IEnumerable<ISqlFilter> FixedFilters { get; set; }
        public IEnumerable<DataRow> SelectedRows { get { return Window.SelectedRows; } }
        public DataRow SelectedRow { get { return SelectedRows.FirstOrDefault(); } }

        /// <summary>
        /// Name/value strings from the "latData" layout. Lookups use the keys WindowTitle,
        /// BaseQuery and ReturnColumn.
        /// </summary>
        private DefaultDictionary<string, string> StringTable = new DefaultDictionary<string, string>();

        public AdvancedSearch()
        {
            // The fallback sits in Defaults, apart from Dictionary, so Setup replacing Dictionary
            // with the layout's pairs does not remove it.
            StringTable.Defaults.Add("BaseQuery", "INGENTING");
        }

        public AdvancedSearch(IUniClientConnection connection, string layoutName)
            : this()
        {
            this.Connection = connection;
            this.LayoutName = layoutName;
        }

        public void Setup()
        {
            Window = new AdvancedSearchWindow();
            Window.Connection = Connection;
            var tables = UniLayout.Load(Connection, LayoutName, "latList");
            var etables = tables.ToDataTable();
            var data = UniLayout.Load(Connection, LayoutName, "latData");
            StringTable.Dictionary = data.AsDictionary("Name", "Value");
            var dx = UniLayout.Load(Connection, LayoutName, "latDx");
            // Each "latDx" row becomes one SearchCriteria. The window keeps the full array, hidden
            // ones included, as the combo list and as the source of a new row's default criterion.
            Window.SearchCriteriaTypes = dx.ToObject<SearchCriteria>().ToArray();
            foreach (var criteria in Window.SearchCriteriaTypes)
            {
                if (criteria.Visible)
                {
                    var op = criteria.ComparisonOperator == ComparisonOperator.None ? ComparisonOperator.Contains : criteria.ComparisonOperator;
                    // The values follow the table's column order (criterion, operator item,
                    // value). The empty value means Search skips the row until the user types
                    // something.
                    Window.SearchCriteria.Rows.Add(new object[] { criteria, Window.ComparisonOperatorItems[op], "" });
                }
            }
            DataGridHelp dep = new DataGridHelp(Window.dgResults);
            dep.Setup(etables);
            Window.Title = StringTable["WindowTitle"];
            Window.BaseQuery = StringTable["BaseQuery"];
            Window.FixedFilters = FixedFilters;
        }

        public bool Show()
        {
            return Window.ShowDialog() == true;
        }

        public IEnumerable<T> GetSelectedValues<T>()
        {
            // A non-empty ReturnColumn property overrides the layout's ReturnColumn entry. If both
            // are empty, the method returns null, not an empty sequence. With ReturnColumn "Id",
            // each selected row's "Id" cell is converted to T.
            string returncolumn = (ReturnColumn != null && ReturnColumn.Length > 0) ? ReturnColumn : StringTable["ReturnColumn"];
            if (returncolumn.Length < 1) return null;
            return SelectedRows.Select(x=>x[returncolumn].To<T>()).ToArray();
        }
    }
}
