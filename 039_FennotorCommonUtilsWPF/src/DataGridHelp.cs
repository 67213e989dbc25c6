using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Fennotor.Common.Utils.WPF.DataGridColumnPropertyHandlers;

namespace Fennotor.Common.Utils.WPF
{
	/// <summary>
	/// Sets up the columns of a WPF DataGrid from a layout table with one row per column, as 035's
	/// DataGridViewHelp does for a DataGridView and 019's DataGridControlHelper for an Xceed grid.
	/// </summary>
	public class DataGridHelp
	{
		private readonly DataGrid dataGrid;

		// Handlers get each layout value first; a value no handler takes is set by name on the
		// column. Width needs its handler, since a DataGridLength does not convert from text.
		private readonly List<IDataGridColumnPropertyHandler> propertyHandlers = new List<IDataGridColumnPropertyHandler>
		{
			new DataGridColumnWidthPropertyHandler()
		};

		public DataGridHelp(DataGrid dataGrid)
		{
			this.dataGrid = dataGrid;
		}

		/// <summary>
		/// The "Name" value of a row is the data column the grid column shows; the other values
		/// set the column's properties, such as Header or Width. Columns take the order of the
		/// rows.
		/// </summary>
		public void Setup(DataTable layoutData)
		{
			// The layout decides the columns, so the grid no longer adds one per data column.
			dataGrid.AutoGenerateColumns = false;

			int displayIndex = 0;
			foreach (DataRow layoutRow in layoutData.Rows)
			{
				string name = (string)layoutRow["Name"];
				// A bound column's SortMemberPath is its binding path, so a column the grid
				// already has for this name is reused.
				DataGridColumn column = dataGrid.Columns.FirstOrDefault(x => x.SortMemberPath == name);
				if (column == null)
				{
					column = new DataGridTextColumn { Header = name, Binding = new Binding(name) };
					dataGrid.Columns.Add(column);
				}
				column.DisplayIndex = displayIndex++;
				SetupColumn(new DataGridColumnInfo(column), layoutRow);
			}
		}

		private void SetupColumn(DataGridColumnInfo columnInfo, DataRow layoutRow)
		{
			foreach (DataColumn layoutColumn in layoutRow.Table.Columns)
			{
				// An empty value leaves the property as it is; Name has already picked the column.
				string value = layoutRow[layoutColumn] as string;
				if (string.IsNullOrEmpty(value) || layoutColumn.ColumnName == "Name")
				{
					continue;
				}
				if (propertyHandlers.Any(x => x.Handle(columnInfo, layoutRow, layoutColumn)))
				{
					continue;
				}
				ReflectUtils.SetRelativeProperty(columnInfo.DataGridColumn, layoutColumn.ColumnName, value);
			}
		}
	}
}
