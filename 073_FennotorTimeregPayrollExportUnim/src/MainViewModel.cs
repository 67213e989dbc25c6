/*
 * Holds the options for one payroll export, identified by an integer id and the exporter built in
 * the constructor. The constructor seeds the path, project and department flags and the dimension
 * types from the exporter's stored settings. Run pushes the current values back into the exporter
 * and runs it for the same id.
 */
using Fennotor.Connections.Uni;
using PropertyChanged;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Fennotor.Timereg.PayrollExport.Unimicro
{
	public class MainViewModel : INotifyPropertyChanged
	{
		private readonly int _id;
		private readonly UMPayrollExporter _payrollExporter;

		public string FileName { get; set; }
		public string ExportPath { get; set; }
		public string PayrollNumberDescription { get { return string.Format("Eksportfil til Unimicro {0}", _id); } }
		public bool BrowseFolderAfterExport { get; set; }
		/// <summary>
		/// GroupRows keeps this default because the constructor does not read it from settings,
		/// whereas IncludeProject and IncludeDepartment are overwritten there.
		/// </summary>
		public bool GroupRows { get; set; } = true;
		public bool IgnoreRate { get; set; }
		public bool IncludeProject { get; set; } = true;
		public bool IncludeDepartment { get; set; } = true;
		public List<UMPayrollExporter.AdditionalDimensionType> AdditionalDimensionTypes { get; set; }
		/// <summary>
		/// Any() enumerates the list, so this needs AdditionalDimensionTypes to be set, as the
		/// constructor does.
		/// </summary>
		public bool HasAdditionalDimension => AdditionalDimensionTypes.Any();

		#region Constructors

		public MainViewModel(IUniConnectionInfo uniConnectionInfo, int id)
		{
			_id = id;
			_payrollExporter = new UMPayrollExporter(uniConnectionInfo);
			ExportPath = _payrollExporter.PayrollSettings.PayrollTransferPath;
			IncludeProject = _payrollExporter.PayrollSettings.IncludeProject;
			IncludeDepartment = _payrollExporter.PayrollSettings.IncludeDepartment;
			AdditionalDimensionTypes = _payrollExporter.AdditionalDimensionTypes;
		}

		#endregion

		public bool Run()
		{
			_payrollExporter.PayrollSettings.PayrollTransferPath = ExportPath;
			// This replaces the whole settings object, so only these five values are carried from
			// the view model into the export.
			_payrollExporter.PayrollSettings = new UMPayrollExporter.TimPayrollExportSettings() { PayrollTransferPath = ExportPath, IncludeProject = IncludeProject, IncludeDepartment = IncludeDepartment, GroupRows = GroupRows, IgnoreRate = IgnoreRate };
			_payrollExporter.AdditionalDimensionTypes = AdditionalDimensionTypes;
			var result = _payrollExporter.Run(_id);

			// An empty result from the exporter gives false, and one or more items give true.
			return result.Any();
		}

		#region PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
