using System.Windows.Controls;

namespace Fennotor.Common.Utils.WPF
{
	/// <summary>
	/// The column a layout row sets up, as handed to the column property handlers.
	/// </summary>
	public class DataGridColumnInfo
	{
		public DataGridColumn DataGridColumn { get; set; }

		public DataGridColumnInfo(DataGridColumn dataGridColumn)
		{
			this.DataGridColumn = dataGridColumn;
		}
	}
}
