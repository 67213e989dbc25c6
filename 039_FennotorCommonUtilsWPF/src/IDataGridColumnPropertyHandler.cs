/*
 * Declares a handler given column info, a row and a data column.
 */
using System.Data;

namespace Fennotor.Common.Utils.WPF
{
	public interface IDataGridColumnPropertyHandler {

		object Parameter { get; set; }

		bool Handle(DataGridColumnInfo dataGridColumnInfo, DataRow dataRow, DataColumn dataColumn);
	}
}
