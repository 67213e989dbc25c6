/*
 * Sets a grid column's width from a row's "Width" cell, and returns false without changing
 * anything for any other column name.
 */
using System.Data;
using System.Windows.Controls;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Common.Utils.WPF.DataGridColumnPropertyHandlers
{
	public class DataGridColumnWidthPropertyHandler : DataGridColumnPropertyHandlerBase
	{
		public override bool Handle(DataGridColumnInfo dataGridColumnInfo, DataRow dataRow, DataColumn dataColumn)
		{
			if (dataColumn.ColumnName != "Width")
				return false;

			var valueString = (string)dataRow[dataColumn];
			// A cell value of "120" becomes a fixed 120-pixel width.
			dataGridColumnInfo.DataGridColumn.Width = new DataGridLength(valueString.To<double>());

			return true;
		}
	}
}
