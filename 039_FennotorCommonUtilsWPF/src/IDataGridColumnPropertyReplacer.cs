/*
 * Declares a string-returning replacer given column info, row, column and value.
 */
using System.Data;

namespace Fennotor.Common.Utils.WPF
{
	public interface IDataGridColumnPropertyReplacer
	{
		string Replace(DataGridColumnInfo dataGridColumnInfo, DataRow dataRow, DataColumn dataColumn, string value);
	}
}
