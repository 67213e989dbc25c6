using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Xceed.Wpf.DataGrid;
using System.Windows;
using System.Reflection;

namespace Fennotor.Common.Utils.Xceed
{
    public class DataGridControlHelper
    {
        /// <summary>
        /// Return true to claim the property so that no later hook and no built-in handling sees
        /// it.
        /// </summary>
        public delegate bool SetupColumnPropertyHook(DataGridColumnInfo columninfo, string propertyName, string value, DataRow layoutRow);

        public DataGridControl DataGrid { get; set; }

        public DataGridColumnInfoCollection ColumnInfoCollection { get; protected set; }

        /// <summary>
        /// Nothing in this class fills this dictionary; callers populate it.
        /// </summary>
        public Dictionary<ColumnBase, DataGridColumnInfo> InfoByColumn { get; protected set; }

        public List<SetupColumnPropertyHook> SetupColumnPropertyHooks { get; protected set; }

        private ResourceDictionary DataGridControlResources;
        private ResourceDictionary CellEditorResources;

        #region Constructor
        
        public DataGridControlHelper(DataGridControl control)
        {
            this.DataGrid = control;
            this.ColumnInfoCollection = new DataGridColumnInfoCollection();
            this.InfoByColumn = new Dictionary<ColumnBase, DataGridColumnInfo>();

            // Load the DatagridControlResources.
            string currentAssemblyName = Assembly.GetExecutingAssembly().FullName;
            this.DataGridControlResources = new ResourceDictionary();
            // The pack URIs resolve against this assembly, so both XAML files must be compiled
            // into it as resources.
            this.DataGridControlResources.Source = new Uri(
                @"pack://application:,,,/" + currentAssemblyName + ";component/DataGridControlResources.xaml");
            this.CellEditorResources = new ResourceDictionary();
            this.CellEditorResources.Source = new Uri(
                @"pack://application:,,,/" + currentAssemblyName + ";component/CellEditors.xaml");

            // Add our resources to this DataGridControl's resource dictionary.
            DataGrid.Resources.MergedDictionaries.Add(DataGridControlResources);

            this.SetupColumnPropertyHooks = new List<SetupColumnPropertyHook>();
        }

        #endregion        

        /// <summary>
        /// This function takes the layout description in the form of a DataTable and feeds
        /// it through to other methods for detecting styles for the columns, setting width
        /// for the columns, etc. This should be the first method called of this class. Once
        /// this function is executed, the DataGridControl provided is initialized with the
        /// layout description that was passed to this function. Control is then passed on to
        /// the user which should the be able to bind columns to the grid.
        /// </summary>
        /// <param name="layoutData">DataTable with the columns that we need to create.</param>
        public void Setup(DataTable layoutData)
        {
            // Pre-increment makes positions start at 1, so for rows A, B, C they are 1, 2, 3.
            int visiblePosition = 0;

            // For each row (corresponding to columns) in the table, setup the column with the
            // row data.
            foreach (DataRow columnLayoutRow in layoutData.Rows)
            {
                string columnName = columnLayoutRow.Field<string>("Name");

                DataGridColumnInfo columnInfo;
                // An entry added to the collection beforehand is reused, which keeps its preset
                // column, type and binding path.
                if (ColumnInfoCollection.Contains(columnName))
                {
                    columnInfo = ColumnInfoCollection[columnName];
                }
                else
                {
                    Column column = new Column();
                    column.FieldName = columnName;
                    columnInfo = new DataGridColumnInfo(columnName, null, this, column);
                }

                // Create and add a new column to the grid.
                SetupColumn(columnInfo, columnLayoutRow);
                // Set after SetupColumn, so a ".VisiblePosition" layout column is overwritten.
                columnInfo.Column.VisiblePosition = ++visiblePosition;
                DataGrid.Columns.Add(columnInfo.Column);

                // Store it in our column info lookup dictionary.
                if (!ColumnInfoCollection.Contains(columnName))
                    ColumnInfoCollection.Add(columnInfo);
            }
        }

        /// <summary>
        /// Initializes the Column and its properties. The Column is taken from the DataGridColumnInfo
        /// that is passed to this function.
        /// </summary>
        /// <param name="columnInfo">DataGridColumnInfo container object.</param>
        /// <param name="layoutRow">DataRow that contains layout info for the column
        /// being created.</param>
        protected void SetupColumn(DataGridColumnInfo columnInfo, DataRow layoutRow)
        {
            // For each propety for the column, find a matching setter function and
            // call it.
            foreach (DataColumn propertyCol in layoutRow.Table.Columns)
            {
                // Every layout column must hold strings, or Field<string> throws on the cast.
                string propertyValue = layoutRow.Field<string>(propertyCol);

                // If the property is blank, no need to invoke the setter function.
                if (string.IsNullOrEmpty(propertyValue))
                {
                    continue;
                }

                string propertyName = propertyCol.ColumnName;
                Column dataGridColumn = columnInfo.Column;

                // Check to see if the setup function for the current property is to be
                // called from a user registered function. This gives the user an opportunity
                // to set a custom property while the items are being setup.
                if (propertyName.StartsWith("+"))
                {
                    //custom string property
                    string propName = propertyCol.ColumnName.Substring(1);
                    columnInfo.Parameters.Add(propName, propertyValue);
                    continue;
                }

                bool userHandledProperty = false;

                foreach (SetupColumnPropertyHook hook in SetupColumnPropertyHooks)
                {
                    if (hook(columnInfo, propertyName, propertyValue, layoutRow) == true)
                    {
                        // The property was handled by the user function so don't call 
                        // the internal function to handle it.
                        userHandledProperty = true;
                        break;
                    }
                }

                if (userHandledProperty == true)
                {
                    continue;
                }

                // Dot-prefixed columns are applied by reflection, but only when no hook claimed
                // them first.
                if (propertyName.StartsWith("."))
                {
                    // The property name starts with "." which means that this is to be
                    // a relative property path on the column.
                    string propName = propertyCol.ColumnName.Substring(1);
                    ReflectUtils.SetRelativeProperty(dataGridColumn, propName, propertyValue);
                    continue;
                }

                switch (propertyName)
                {
                    // The name is the lookup key and has already been used.
                    case "Name":
                        continue;

                    case "Type":
                        DataTemplate dataTemplate = null;
                        CellEditor editTemplate = null;
                        // Unknown type values leave both templates null, so an unset editor stays
                        // null.
                        switch (propertyValue)
                        {
                            case "text":
                                editTemplate = global::Xceed.Wpf.DataGrid.CellEditor.TextBoxEditor;
                                break;

                            case "check":
                                editTemplate = global::Xceed.Wpf.DataGrid.CellEditor.CheckBoxEditor;
                                break;

                            case "date":
                                dataTemplate = CellEditorResources["ShortDateCellDataTemplate"] as DataTemplate;
                                editTemplate = CellEditorResources["ShortDateEditor"] as CellEditor;
                                break;

                            case "time":
                                dataTemplate = CellEditorResources["ShortTimeCellDataTemplate"] as DataTemplate;
                                editTemplate = CellEditorResources["ShortTimeEditor"] as CellEditor;
                                break;
                        }

                        // An editor or content template already on the column, such as on a preset
                        // entry, wins over the type's defaults.
                        if (dataGridColumn.CellEditor == null)
                            dataGridColumn.CellEditor = editTemplate;

                        if (dataGridColumn.CellContentTemplate != null)
                            continue;

                        dataGridColumn.CellContentTemplate = dataTemplate;
                        break;

                    case "Width":
                        // Parsed with the current culture, so "1,5" and "1.5" can mean different
                        // widths on different machines; text that does not parse throws.
                        dataGridColumn.Width = new ColumnWidth(Double.Parse(propertyValue));
                        break;
                }
            }
        }
    }
}
