// Compile/run stand-in for Microsoft Excel's interop API (Microsoft.Office.Interop.Excel), written for this
// project. It starts no Excel: workbooks live in memory, nothing is shown, and
// Workbook.SaveAs writes the sheet as plain tab-separated text.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool Visible { get; set; }

        public bool ScreenUpdating { get; set; } = true;

        public bool DisplayAlerts { get; set; } = true;

        public Workbooks Workbooks { get; }

        public void Quit()
        {
        }
    }

    public enum XlFileFormat
    {
        xlOpenXMLWorkbook = 51,
    }
}
