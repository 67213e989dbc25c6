/*
 * Exports the payroll lines of one payroll group to an Excel workbook. Run loads the lines with
 * GetPayrollData, makes sure the target folder exists, and merges lines with GroupRows when that
 * setting is on. It then writes the lines through ExportToExcel. Company settings and extra
 * dimension types are loaded lazily once and cached in fields that the grouping, header and
 * data-array code read directly, so those fields must be filled before any of them run. GetHeaders
 * and PopulateDataArray must build columns in the same order and under the same conditions, or
 * values land under the wrong headers.
 */
using Dapper;
using Microsoft.Office.Interop.Excel;
using Fennotor.Connections.Extensions;
using Fennotor.Connections.Uni;
using Fennotor.Connections.Uni.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Fennotor.Timereg.PayrollExport.Unimicro
{
    public class UMPayrollExporter
    {
        /// <summary>
        /// Source of the connection factory; each query opens and disposes its own connection.
        /// </summary>
        private readonly IUniConnectionInfo _uniConnectionInfo;

        public UMPayrollExporter(IUniConnectionInfo uniConnectionInfo)
        {
            _uniConnectionInfo = uniConnectionInfo;
        }

        /// <summary>
        /// Cache behind PayrollSettings; several methods read this field directly and rely on the
        /// property having been read first.
        /// </summary>
        private TimPayrollExportSettings _exportPayrollSettings;
        /// <summary>
        /// Loads the company settings on first read and keeps them; assigning a value replaces the
        /// cached settings without a database call.
        /// </summary>
        public TimPayrollExportSettings PayrollSettings
        {
            get
            {
                if (_exportPayrollSettings == null)
                {
                    _exportPayrollSettings = GetPayrollSettings();
                }
                return _exportPayrollSettings;
            }
            set { _exportPayrollSettings = value; }
        }


        private List<AdditionalDimensionType> _additionalDimensionTypes;
        /// <summary>
        /// Loaded on first read; GetAdditionalDimensionTypes itself reads PayrollSettings, so
        /// reading this also loads the settings.
        /// </summary>
        public List<AdditionalDimensionType> AdditionalDimensionTypes
        {
            get
            {
                if (_additionalDimensionTypes == null)
                {
                    _additionalDimensionTypes = GetAdditionalDimensionTypes();
                }
                return _additionalDimensionTypes;
            }
            set { _additionalDimensionTypes = value; }
        }

        /// <summary>
        /// Returns a list with the saved workbook path, or an empty list when there is no data, the
        /// folder can't be made, or any step throws; errors are shown in a message box rather than
        /// rethrown.
        /// </summary>
        public IEnumerable<string> Run(int id)
        {
            List<string> exportedFiles = new List<string>();
            try
            {
                // GetPayrollData reads PayrollSettings while building its query, which fills
                // _exportPayrollSettings before MakePath and the lines below use the field.
                var data = GetPayrollData(id);

                // A null result means the query failed and was already reported.
                if (data == null || !data.Any() || !MakePath())
                {
                    return exportedFiles;
                }

                // Forces the lazy load so GroupRows, GetHeaders and PopulateDataArray, which read
                // the field directly, see a filled list.
                _additionalDimensionTypes = AdditionalDimensionTypes;

                List<UMRow> dataToExport = _exportPayrollSettings.GroupRows ? GroupRows(data) : data.ToList();

                string exportedFile = ExportToExcel(dataToExport, id);
                exportedFiles.Add(exportedFile);

                MessageBox.Show("Filene er opprettet");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Run \n" + ex.Message);
            }

            return exportedFiles;
        }

        #region Settings

        /// <summary>
        /// Company-level export options; the Include flags choose which dimension columns go into
        /// the file.
        /// </summary>
        public class TimPayrollExportSettings
        {
            public string PayrollTransferPath { get; set; }
            public bool GroupRows { get; set; }
            public bool IgnoreRate { get; set; }
            public bool IncludeProject { get; set; }
            public bool IncludeDepartment { get; set; }
            public bool IncludeDim3 { get; set; }
            public bool IncludeDim4 { get; set; }
            public bool IncludeDim5 { get; set; }
            public bool IncludeDim6 { get; set; }
            public bool IncludeDim7 { get; set; }
            public bool IncludeDim8 { get; set; }
            public bool IncludeDim9 { get; set; }
            public bool IncludeDim10 { get; set; }
        }

        /// <summary>
        /// A dimension type as read from the database; IncludeInExport is computed in
        /// GetAdditionalDimensionTypes, not selected by the query.
        /// </summary>
        public class AdditionalDimensionType
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public int PlatformTypeNumber { get; set; }
            public string ExternalName { get; set; }
            public bool IncludeInExport { get; set; }
        }

        /// <summary>
        /// Each Include flag maps from a PayrollTransfer_dimN column of the company table. If
        /// opening or querying throws, the error is swallowed and the freshly created settings
        /// object, with every flag false and no path, is returned.
        /// </summary>
        private TimPayrollExportSettings GetPayrollSettings()
        {
            const string query = @"
select PayrollTransferPath,
PayrollTransfer_dim1 AS IncludeProject,
PayrollTransfer_dim2 AS IncludeDepartment,
PayrollTransfer_dim3 AS IncludeDim3,
PayrollTransfer_dim4 AS IncludeDim4,
PayrollTransfer_dim5 AS IncludeDim5,
PayrollTransfer_dim6 AS IncludeDim6,
PayrollTransfer_dim7 AS IncludeDim7,
PayrollTransfer_dim8 AS IncludeDim8,
PayrollTransfer_dim9 AS IncludeDim9,
PayrollTransfer_dim10 AS IncludeDim10
from t..Company";

            TimPayrollExportSettings settings = new TimPayrollExportSettings();
            try
            {
                using (var connection = _uniConnectionInfo.CreateUniConnectionFactory().CreateConnection())
                {
                    connection.Open();
                    settings = connection.Query<TimPayrollExportSettings>(query).FirstOrDefault();
                }
            }
            catch
            {
            }

            return settings;
        }

        /// <summary>
        /// Only types with PlatformTypeNumber above 2 are read, in ascending order, which is also
        /// the order of their columns in the export. A failed query is reported and leaves the list
        /// empty.
        /// </summary>
        private List<AdditionalDimensionType> GetAdditionalDimensionTypes()
        {
            const string query = @"
SELECT id,
navn AS Name,
PlatformTypeNumber
FROM y..Dimensjonstype
WHERE PlatformTypeNumber > 2
ORDER BY PlatformTypeNumber ASC
";

            var list = new List<AdditionalDimensionType>();

            try
            {
                using (var connection = _uniConnectionInfo.CreateUniConnectionFactory().CreateConnection())
                {
                    connection.Open();
                    list = connection.Query<AdditionalDimensionType>(query).ToList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetAdditionalDimensionTypes feilet med feilmelding error:\n" + ex.Message);
            }

            // Reading the property loads the settings here if they are not cached yet, since the
            // loop below depends on them.
            _exportPayrollSettings = PayrollSettings;

            foreach (var dimension in list)
            {
                // Ids 1 and 2 take their flag from IncludeProject and IncludeDepartment. Any other
                // id, and also 1 or 2 whose flag is off, falls to the reflection branch: Id 5
                // reads IncludeDim5, while Id 1 looks for IncludeDim1, finds no such property and
                // stays excluded, as does any id above 10.
                if ((dimension.Id == 1 && _exportPayrollSettings.IncludeProject) ||
                    (dimension.Id == 2 && _exportPayrollSettings.IncludeDepartment))
                {
                    dimension.IncludeInExport = dimension.Id == 1 ? _exportPayrollSettings.IncludeProject : _exportPayrollSettings.IncludeDepartment;
                }
                else
                {
                    //Søker i klassen TimPayrollExporeSettings etter IncludeDim3 - IncludeDim10
                    var propertyName = $"IncludeDim{dimension.Id}";
                    var prop = _exportPayrollSettings.GetType().GetProperty(propertyName);
                    if (prop != null)
                        dimension.IncludeInExport = (bool)prop.GetValue(_exportPayrollSettings);
                }
            }

            return list;
        }

        /// <summary>
        /// Reads one value from the company table as a string; unlike the other loaders it lets
        /// exceptions reach the caller.
        /// </summary>
        public string GetPayrollExtClient()
        {
            const string query = @"SELECT PayrollExtClient FROM t..Company;";

            using (var connection = _uniConnectionInfo.CreateUniConnectionFactory().CreateConnection())
            {
                connection.Open();
                var x = connection.ExecuteScalar(query).ConvertTo<string>();
                return x;
            }
        }
        #endregion Settings

        #region Data

        /// <summary>
        /// Returns the lines of one payroll group, or null after showing a message if the query
        /// fails. It excludes employees flagged dontPayroll, zero amounts, non-numeric salary types
        /// and salary types the employee has flagged in PayrollCost. Comment is the first activity
        /// comment of the transaction, falling back to its remarks, and rows come ordered by
        /// employee, salary type, project and department.
        /// </summary>
        public List<UMRow> GetPayrollData(int id)
        {
            try
            {
                //TRANSTYPE er ikke relevant ved eksport av lønn
                //GROUPPAYROLL.DONTPAYROLL er ikke i bruk lenger (den ligger på TL_EMPLOYEE).
                //Bruker flagget på tl_Employee for å se om alle rader skal utelates.

                string query = @"
SELECT CONVERT(INT, p.SalaryType) AS SalaryType
, tm.tl_EmployeeRef AS EmployeeId
, tp.Amount AS Amount
" + (PayrollSettings.IgnoreRate ? string.Empty : @", tp.PayrollPrice AS Rate") + @"
, ISNULL(tp.Remarks, '') AS SalaryText
, tm.Date AS FromDate
, tm.Date AS ToDate
, tm.ProjectRef AS ProjectId
, tm.DepartmentRef AS DepartmentId
, 0 AccountNumber
, ISNULL((SELECT TOP 1 CONVERT(VARCHAR(1024),ac1.Comment) FROM c..ActivityComments AS ac1 WHERE ac1.MS_TransMainRef = tm.ID), tm.Remarks) AS Comment
, tm.Responsibility AS dim3
, tm.y_Dimensjon_DimType4 AS dim4
, tm.y_Dimensjon_DimType5 AS dim5
, tm.y_Dimensjon_DimType6 AS dim6
, tm.y_Dimensjon_DimType7 AS dim7
, tm.y_Dimensjon_DimType8 AS dim8
, tm.y_Dimensjon_DimType9 AS dim9
, tm.y_Dimensjon_DimType10 AS dim10
FROM ty..TransPayroll AS tp
INNER JOIN ty..TransMain AS tm ON tp.TransMainRef = tm.ID
INNER JOIN c..tl_Employee AS tle ON tle.EmployeeNumber = tm.tl_EmployeeRef
INNER JOIN t..Payroll AS p ON tp.GridColRef = p.ID AND ISNUMERIC(p.SalaryType) = 1
WHERE tp.GroupPayrollRef = @GroupPayrollRef
AND ISNULL(tle.dontPayroll, 0) = 0
AND tp.Amount <> 0
AND p.SalaryType COLLATE DATABASE_DEFAULT NOT IN (SELECT pc.PayrollRef FROM t..PayrollCost AS pc
    WHERE pc.tl_EmployeeRef = tm.tl_EmployeeRef
    AND ISNULL(pc.dontPayroll,0)<>0)

ORDER BY tm.tl_EmployeeRef, p.SalaryType, tm.ProjectRef, tm.DepartmentRef";

                List<UMRow> rows;
                using (var connection = _uniConnectionInfo.CreateUniConnectionFactory().CreateConnection())
                {
                    connection.Open();
                    // With IgnoreRate set no Rate column is selected, so Rate stays null on every
                    // row and its Sats cell is left empty. The group id goes in as a query
                    // parameter.
                    rows = connection.Query<UMRow>(query, new
                    {
                        GroupPayrollRef = id
                    }).ToList();
                }
                return rows;
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetPayrollData : ID= '" + id.ToString() + "'\n" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Merges lines that agree on salary type, employee, rate, text, account and every exported
        /// dimension; a dimension that is not exported is keyed as 0, so lines differing only there
        /// merge. Amounts are summed, FromDate and ToDate become the earliest and latest dates, and
        /// Comment is dropped. For project and department, an existing dimension type with id 1 or
        /// 2 decides through IncludeInExport, otherwise IncludeProject or IncludeDepartment
        /// decides. Groups summing to zero, such as 3 and -3, are removed.
        /// </summary>
        private List<UMRow> GroupRows(List<UMRow> rows)
        {
            return rows
                   .GroupBy(pl => new
                   {
                       pl.SalaryType,
                       pl.EmployeeId,
                       pl.Rate,
                       pl.SalaryText,
                       ProjectId = _additionalDimensionTypes.Any(x => x.Id == 1)
                           ? (_additionalDimensionTypes.Any(x => x.Id == 1 && x.IncludeInExport)
                               ? pl.ProjectId
                               : 0)
                           : (_exportPayrollSettings.IncludeProject ? pl.ProjectId : 0),
                       DepartmentId = _additionalDimensionTypes.Any(x => x.Id == 2)
                           ? (_additionalDimensionTypes.Any(x => x.Id == 2 && x.IncludeInExport)
                               ? pl.DepartmentId
                               : 0
                               )
                           : (_exportPayrollSettings.IncludeDepartment ? pl.DepartmentId : 0),
                       pl.AccountNumber,
                       dim3 = _additionalDimensionTypes.Any(x => x.Id == 3 && x.IncludeInExport) ? pl.dim3 : 0,
                       dim4 = _additionalDimensionTypes.Any(x => x.Id == 4 && x.IncludeInExport) ? pl.dim4 : 0,
                       dim5 = _additionalDimensionTypes.Any(x => x.Id == 5 && x.IncludeInExport) ? pl.dim5 : 0,
                       dim6 = _additionalDimensionTypes.Any(x => x.Id == 6 && x.IncludeInExport) ? pl.dim6 : 0,
                       dim7 = _additionalDimensionTypes.Any(x => x.Id == 7 && x.IncludeInExport) ? pl.dim7 : 0,
                       dim8 = _additionalDimensionTypes.Any(x => x.Id == 8 && x.IncludeInExport) ? pl.dim8 : 0,
                       dim9 = _additionalDimensionTypes.Any(x => x.Id == 9 && x.IncludeInExport) ? pl.dim9 : 0,
                       dim10 = _additionalDimensionTypes.Any(x => x.Id == 10 && x.IncludeInExport) ? pl.dim10 : 0
                   })
                   .Select(group => new UMRow()
                   {
                       SalaryType = group.Key.SalaryType,
                       EmployeeId = group.Key.EmployeeId,
                       Rate = group.Key.Rate,
                       SalaryText = group.Key.SalaryText,
                       ProjectId = group.Key.ProjectId,
                       DepartmentId = group.Key.DepartmentId,
                       FromDate = group.Min(pl => pl.FromDate),
                       ToDate = group.Max(pl => pl.ToDate),
                       AccountNumber = group.Key.AccountNumber,
                       Amount = group.Sum(pl => pl.Amount),
                       dim3 = group.Key.dim3,
                       dim4 = group.Key.dim4,
                       dim5 = group.Key.dim5,
                       dim6 = group.Key.dim6,
                       dim7 = group.Key.dim7,
                       dim8 = group.Key.dim8,
                       dim9 = group.Key.dim9,
                       dim10 = group.Key.dim10,
                   }).Where(row => row.Amount != decimal.Zero).ToList();
        }

        #endregion Data

        #region Excel

        /// <summary>
        /// Builds the sheet in a hidden Excel instance, writing the header row and then all data in
        /// one range assignment, and saves it in the transfer folder as an Open XML workbook named
        /// Unimicro_, the group id and a yyyy-MM-dd_HH_mm timestamp.
        /// </summary>
        private string ExportToExcel(List<UMRow> dataRows, int id)
        {
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application
            {
                Visible = false,
                ScreenUpdating = false,
                DisplayAlerts = false
            };
            Microsoft.Office.Interop.Excel.Workbook wb = excel.Workbooks.Add(Type.Missing);
            Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)wb.ActiveSheet;

            string excelFileName;

            try
            {
                #region Header
                List<string> headers = GetHeaders(_exportPayrollSettings.GroupRows);
                int maxHeaderCount = headers.Count();
                var headerArray = headers.ToArray();
                // Row 1, columns 1 to maxHeaderCount; the array length equals the range width.
                sheet.get_Range(sheet.Cells[1, 1], sheet.Cells[1, maxHeaderCount]).Value = headerArray;
                #endregion Header

                #region Populate the data
                //Populate the data
                int rowCount = dataRows.Count;
                object[,] data = PopulateDataArray(dataRows, maxHeaderCount);
                // Rows 2 to rowCount+1; the array has exactly rowCount rows and maxHeaderCount
                // columns, so it fills the range.
                sheet.get_Range(sheet.Cells[2, 1], sheet.Cells[(rowCount + 1), maxHeaderCount]).Value = data;
                #endregion Populate the data

                // Two exports of the same group within one minute get the same name, and with
                // DisplayAlerts off Excel does not prompt before replacing the file.
                string dateAdd = $"Unimicro_{id}_{DateTime.Now.ToString("yyyy-MM-dd_HH_mm")}";
                excelFileName = Path.Combine(_exportPayrollSettings.PayrollTransferPath, dateAdd);
                wb.SaveAs(excelFileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook);
            }
            finally
            {
                // Closes without saving again and releases the COM references before quitting, so
                // the hidden Excel instance is shut down even when writing or saving throws.
                wb.Close(false);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(sheet);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wb);
                excel.Quit();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);
            }

            return excelFileName;
        }

        /// <summary>
        /// Order: seven fixed columns, then project and department only when included and not
        /// already covered by a dimension type with id 1 or 2, then account, then comment for
        /// ungrouped exports only, then each exported dimension type. Example: project on with no
        /// id-1 type, department off, ungrouped and two exported dimensions gives 7+1+1+1+2 = 12
        /// columns.
        /// </summary>
        private List<string> GetHeaders(bool groupRows)
        {
            List<string> headers = new List<string>()
            {
                "Lønnsart",
                "Ansattnr.",
                "Antall",
                "Sats",
                "Tekst",
                "Fra dato",
                "Til dato"
            };

            if (_exportPayrollSettings.IncludeProject)
            {
                if (!_additionalDimensionTypes.Any(x => x.Id == 1))
                {
                    headers.Add("Prosjektnr.");
                }
            }

            if (_exportPayrollSettings.IncludeDepartment)
            {
                if (!_additionalDimensionTypes.Any(x => x.Id == 2))
                {
                    headers.Add("Avdeling");
                }
            }

            headers.Add("Kontonr.");

            if (!groupRows)
            {
                headers.Add("Kommentar");
            }
            
            // ExternalName is used when set, otherwise Name.
            headers.AddRange(_additionalDimensionTypes.Where(x => x.IncludeInExport).Select(x => x.ExternalName?? x.Name));
            
            return headers;
        }

        /// <summary>
        /// Fills one array row per line in the column order of GetHeaders. The index i advances for
        /// every column the headers contain, even when the cell is left empty, which keeps later
        /// values under their headers.
        /// </summary>
        private object[,] PopulateDataArray(List<UMRow> dataRows, int maxHeaderCount)
        {
            int rowCount = dataRows.Count();
            object[,] data = new object[rowCount, maxHeaderCount];
            var filteredDimensions = _additionalDimensionTypes.Where(d => d.IncludeInExport).ToList();


            for (int row = 0; row < rowCount; row++)
            {
                var dataRow = dataRows[row];
                int i = 0;

                data[row, i++] = dataRow.SalaryType;
                data[row, i++] = dataRow.EmployeeId;
                data[row, i++] = Math.Round(dataRow.Amount,2);

                // A null rate leaves the Sats cell empty but still uses its slot.
                if (dataRow.Rate.HasValue)
                {
                    data[row, i] = Math.Round(dataRow.Rate.Value, 2);
                }

                i++;

                data[row, i++] = dataRow.SalaryText;

                data[row, i++] = dataRow.FromDate;
                data[row, i++] = dataRow.ToDate;

                if (_exportPayrollSettings.IncludeProject)
                {
                    if (!_additionalDimensionTypes.Any(x => x.Id == 1))
                    {
                        // A project id of 0 or less is left as an empty cell; department below
                        // works the same way.
                        if (dataRow.ProjectId > 0)
                        {
                            data[row, i] = dataRow.ProjectId;
                        }
                        i++;
                    }
                }

                if (_exportPayrollSettings.IncludeDepartment)
                {
                    if (!_additionalDimensionTypes.Any(x => x.Id == 2))
                    {
                        if (dataRow.DepartmentId > 0)
                        {
                            data[row, i] = dataRow.DepartmentId;
                        }
                        i++;
                    }
                }

                // An account of 0 is left empty.
                if (dataRow.AccountNumber != 0)
                {
                    data[row, i] = dataRow.AccountNumber;
                }

                i++;

                // Must agree with the groupRows argument GetHeaders got; Run passes the same
                // setting to both.
                if (!_exportPayrollSettings.GroupRows)
                {
                    data[row, i++] = dataRow.Comment;
                }

                foreach (var dimension in filteredDimensions)
                {
                    // Ids 1 and 2 read ProjectId and DepartmentId; any other id reads the property
                    // dim{Id} by reflection, so Id 7 reads dim7. Values of 0 or less leave the
                    // cell empty.
                    int dimValue = dimension.Id == 1 ? dataRow.ProjectId : dimension.Id == 2 ? dataRow.DepartmentId : (int)(dataRow.GetType().GetProperty($"dim{dimension.Id}")?.GetValue(dataRow));
                    if (dimValue > 0)
                    {
                        data[row, i] = dimValue;
                    }
                    i++;
                }
            }

            return data;
        }

        #endregion Excel

        #region Utilities

        /// <summary>
        /// Uses the configured transfer folder, or PayrollExport under the temp folder when none is
        /// set, creates it if missing, and writes the resolved path back into the settings so
        /// ExportToExcel saves there. It reads the cached settings field, so settings must already
        /// be loaded. After showing any error it returns false.
        /// </summary>
        private bool MakePath()
        {
            try
            {
                string path = !string.IsNullOrWhiteSpace(_exportPayrollSettings.PayrollTransferPath) ? _exportPayrollSettings.PayrollTransferPath : Path.Combine(Path.GetTempPath(), "PayrollExport");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                _exportPayrollSettings.PayrollTransferPath = path;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("MakePath : " + PayrollSettings.PayrollTransferPath + " \n " + ex.Message);
            }
            return false;
        }
        #endregion Utilities
    }
}
