/*
 * Supplies a base for column property handlers that stores a settable Parameter and leaves Handle
 * for subclasses to override.
 */
using System;
using System.Data;

namespace Fennotor.Common.Utils.WPF.DataGridColumnPropertyHandlers
{
	public class DataGridColumnPropertyHandlerBase : IDataGridColumnPropertyHandler
	{

		public virtual object Parameter
		{
			get;
			set;
		}

		public virtual Boolean Handle(DataGridColumnInfo dataGridColumnInfo, DataRow dataRow, DataColumn dataColumn)
		{
			throw new NotImplementedException();
		}
	}
}
