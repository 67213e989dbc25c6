// Compile/run stand-in for Microsoft Excel's interop API (Microsoft.Office.Interop.Excel), written for this
// project. Workbooks are kept in memory only.
using System.Collections.Generic;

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
        /// Records the file name; no file is written, whatever the format. The workbook, with what its cells
        /// hold, is added to SavedWorkbooks.All so a test can read it.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat)
        {
            FullName = Filename as string ?? "";
            SavedWorkbooks.Add(this);
        }

        public void Close(object SaveChanges)
        {
            owner.Remove(this);
        }
    }

    /// <summary>
    /// Stand-in only, not part of Excel's interface: the workbooks saved with SaveAs in this process,
    /// oldest first, so a test can read what the code wrote.
    /// </summary>
    public static class SavedWorkbooks
    {
        private static readonly List<Workbook> all = new List<Workbook>();

        public static IReadOnlyList<Workbook> All
        {
            get { lock (all) return all.ToArray(); }
        }

        public static void Clear()
        {
            lock (all) all.Clear();
        }

        internal static void Add(Workbook workbook)
        {
            lock (all) all.Add(workbook);
        }
    }
}
