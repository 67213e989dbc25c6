// Compile/run stand-in for Microsoft Excel's interop API (Microsoft.Office.Interop.Excel), written for this
// project. Workbooks are kept in memory; SaveAs writes the active sheet as tab-separated text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        /// <summary>A new empty workbook with one sheet; the template is not used.</summary>
        public Workbook Add(object Template)
        {
            var workbook = new Workbook(this);
            open.Add(workbook);
            return workbook;
        }

        internal void Remove(Workbook workbook) => open.Remove(workbook);
    }

    public class Workbook
    {
        private readonly Workbooks owner;

        internal Workbook(Workbooks owner)
        {
            this.owner = owner;
            ActiveSheet = new Worksheet();
        }

        public object ActiveSheet { get; }

        /// <summary>The name the workbook was last saved under; empty until then.</summary>
        public string FullName { get; private set; } = "";

        /// <summary>
        /// Writes the active sheet to Filename as it is given, whatever the format: tab-separated text, one
        /// line per row from row 1 to the last row holding a value, one field per column from column 1 to the
        /// last column holding a value. Dates are written as yyyy-MM-ddTHH:mm:ss, numbers with invariant
        /// culture, empty cells as nothing.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat)
        {
            FullName = (string)Filename;
            var values = ((Worksheet)ActiveSheet).Values;
            int rows = values.Keys.Select(key => key.Row).DefaultIfEmpty().Max();
            int columns = values.Keys.Select(key => key.Column).DefaultIfEmpty().Max();
            var text = new StringBuilder();
            for (int row = 1; row <= rows; row++)
            {
                for (int column = 1; column <= columns; column++)
                {
                    if (column > 1)
                        text.Append('\t');
                    values.TryGetValue((row, column), out var value);
                    text.Append(value is DateTime date ? date.ToString("s", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                text.Append('\n');
            }
            File.WriteAllText(FullName, text.ToString());
        }

        public void Close(object SaveChanges)
        {
            owner.Remove(this);
        }
    }
}
