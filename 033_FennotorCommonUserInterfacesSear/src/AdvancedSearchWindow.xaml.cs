/*
 * Runs the search dialog. The criteria grid edits a three-column DataTable of criterion, operator
 * item and text value. Search combines FixedFilters with every criteria row that has a non-blank
 * value into a SQL filter, appends it to BaseQuery as a WHERE clause, runs it on Connection, and
 * loads the rows into CurrentData for dgResults. Enter in the criteria grid commits the edit and
 * searches. Enter or a double-click in the results stores the selected rows and closes the window
 * with DialogResult true.
 */
namespace Fennotor.Common.UserInterfaces.Searches
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Fennotor.Common.Utils.Filters;
    using Fennotor.Interop.UniV3.UserConnections;

    /// <summary>
    /// Interaction logic for AdvancedSearchWindow.xaml
    /// </summary>
    public partial class AdvancedSearchWindow
    {
        public IClientConnection Connection { get; set; }
        public string BaseQuery { get; set; }
        public IEnumerable<SearchCriteria> SearchCriteriaTypes { get; set; }

        public DataTable SearchCriteria { get; set; }

        public ComparisonOperatorItemCollection ComparisonOperatorItems { get; set; }

        public DataTable CurrentData { get; set; }

        public IEnumerable<ISqlFilter> FixedFilters { get; set; }
        public IEnumerable<DataRow> SelectedRows { get; protected set; }

        public AdvancedSearchWindow()
        {
            InitializeComponent();
            // XAML bindings resolve against this window's own properties.
            this.DataContext = this;
            ComparisonOperatorItems = new ComparisonOperatorItemCollection();
            ComparisonOperatorItems.Add(new ComparisonOperatorItem(ComparisonOperator.Equal, "Lik"));
            ComparisonOperatorItems.Add(new ComparisonOperatorItem(ComparisonOperator.Contains, "Inneholder"));
            ComparisonOperatorItems.Add(new ComparisonOperatorItem(ComparisonOperator.Less, "Mindre/Lik"));
            ComparisonOperatorItems.Add(new ComparisonOperatorItem(ComparisonOperator.Greater, "Større/Lik"));
            this.SearchCriteria = new DataTable();
            this.SearchCriteria.Columns.Add("SearchCriteria", typeof(SearchCriteria));
            this.SearchCriteria.Columns.Add("ComparisonOperator", typeof(ComparisonOperatorItem));
            this.SearchCriteria.Columns.Add("Value", typeof(string));
            // Rows the user adds through the grid's new-item row get defaults from the handler
            // below.
            this.SearchCriteria.TableNewRow += new DataTableNewRowEventHandler(SearchCriteria_TableNewRow);
            CurrentData = new DataTable();
        }

        void SearchCriteria_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            var dr = e.Row;
            // This is null when SearchCriteriaTypes is empty.
            dr["SearchCriteria"] = SearchCriteriaTypes.FirstOrDefault();
            dr["ComparisonOperator"] = ComparisonOperatorItems[ComparisonOperator.Contains];
            dr["Value"] = "";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            dgCriteria.ItemsSource = this.SearchCriteria.DefaultView;
            // DataGridComboBoxColumn is not part of the visual tree and inherits no DataContext,
            // so its ItemsSource gets a binding with an explicit Source.
            BindingOperations.SetBinding(dgcbcCriteriaType, DataGridComboBoxColumn.ItemsSourceProperty, new Binding() { Source = SearchCriteriaTypes });
            BindingOperations.SetBinding(dgcbcCriteriaComparisonOperator, DataGridComboBoxColumn.ItemsSourceProperty, new Binding() { Source = ComparisonOperatorItems });
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        private void Search()
        {
            using (SimpleSqlFilterManager filter = new SimpleSqlFilterManager())
            {
                // This counts every row, including skipped ones, so parameter names stay unique
                // when one criterion appears in several rows. For example, criterion "City" in the
                // second row gives "City2".
                int criteriacount = 0;
                if (FixedFilters != null)
                {
                    foreach (var item in FixedFilters)
                    {
                        filter.Add(item);
                    }
                }
                foreach (DataRow criteria in this.SearchCriteria.Rows)
                {
                    criteriacount += 1;
                    SearchCriteria sc = criteria["SearchCriteria"] as SearchCriteria;
                    string paramname = sc.Name + criteriacount;
                    ComparisonOperatorItem co = (ComparisonOperatorItem)criteria["ComparisonOperator"];
                    string value = (string)criteria["Value"];
                    if (value != null)
                    {
                        // A value made only of spaces and backspace characters, such as "  ",
                        // trims to length 0 and adds no filter.
                        if (value.Trim(' ', '\b').Length >= 1)
                        {
                            switch (co.ComparisonOperator)
                            {
                                case ComparisonOperator.Equal:
                                    filter.AddEquals(paramname, sc.Description, sc.Field, value);
                                    break;
                                case ComparisonOperator.Contains:
                                    // The value is wrapped for a substring match, so "abc" becomes
                                    // "%abc%".
                                    filter.AddLike(paramname, sc.Description, sc.Field, "%" + value + "%");
                                    break;
                                case ComparisonOperator.Less:
                                    // Less passes the value as the upper bound with no lower
                                    // bound. Greater below does the reverse.
                                    filter.AddBetween(paramname, sc.Description, sc.Field, null, value);
                                    break;
                                case ComparisonOperator.Greater:
                                    filter.AddBetween(paramname, sc.Description, sc.Field, value, null);
                                    break;
                            }
                        }
                    }
                }
                string cmd;
                string where = filter.GetFilterString();
                // With no fixed filters and no filled-in criteria, BaseQuery runs unchanged.
                if (where.Length > 0)
                {
                    cmd = BaseQuery + " WHERE " + where;
                }
                else
                {
                    cmd = BaseQuery;
                }
                // The grid is detached while the table is cleared and refilled. The finally block
                // reattaches it, so the grid shows the emptied table even when the query raised a
                // SqlException.
                dgResults.ItemsSource = null;
                CurrentData.Clear();
                try
                {
                    using (SqlCommand sqlcmd = Connection.GetCommand(cmd))
                    {
                        // The parameters built from the filters are attached to the command,
                        // matching the parameter names that appear in the where string.
                        var all = filter.Generate();
                        all.SetupParameters(sqlcmd);
                        using (SqlDataReader reader = sqlcmd.ExecuteReader())
                        {
                            CurrentData.Load(reader);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    MessageBox.Show(this, ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    this.dgResults.ItemsSource = CurrentData.DefaultView;
                }
                dgResults.ItemsSource = CurrentData.DefaultView;
            }
        }

        private void SelectAndClose()
        {
            // This is the only place SelectedRows is assigned. It copies the underlying DataRows
            // of the selected views into an array.
            SelectedRows = (from x
                             in dgResults.SelectedItems.Cast<DataRowView>()
                            select x.Row).ToArray();
            // AdvancedSearch.Show treats only a true dialog result as a confirmed selection.
            this.DialogResult = true;
            this.Close();
        }

        private void dgResults_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectAndClose();
        }

        private void dgCriteria_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The edit is committed first so the value still being typed reaches the DataTable
                // before Search reads it.
                dgCriteria.CommitEdit(DataGridEditingUnit.Row, true);
                Search();
                // Marking the key handled stops the DataGrid's own Enter handling, which would
                // move to the next row.
                e.Handled = true;
            }
        }

        private void dgResults_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SelectAndClose();
                e.Handled = true;
            }
        }
    }
}
