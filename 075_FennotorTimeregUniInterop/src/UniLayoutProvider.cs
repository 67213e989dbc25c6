/*
 * Turns a layout fetched through a session from the injected factory into a DataTable. The first
 * row of the layout text supplies the column names, and the remaining rows become rows whose
 * values are all strings.
 */
using System.Data;
using Fennotor.Common.UniInterop;
using Fennotor.Timereg.Common;

namespace Fennotor.Timereg.UniInterop
{
    public class UniLayoutProvider : IUniLayoutProvider
    {
        private readonly IUniUSFactory uniUsFactory;

        public UniLayoutProvider(IUniUSFactory uniUsFactory)
        {
            this.uniUsFactory = uniUsFactory;
            this.UserMode = 4;
        }

        public int UserMode { get; set; }

        public DataTable GetLayout(string layoutName, string layoutType)
        {
            dynamic uniSession = uniUsFactory.CreateUniUS();
            // The whole conversion runs inside this scope, before the session object is disposed.
            using (new ScopedUS(uniSession))
            {
                dynamic stdLib = uniSession.stdLib;
                dynamic layoutData = stdLib.GetLayout(layoutName, layoutType, 0);
                CText ct = new CText();
                ct.TextData = layoutData;

                DataTable dt = new DataTable();
                for (int c = 0; c < ct.ColumnCount; c++)
                {
                    // Row 0 holds the headers, so a repeated header name makes Columns.Add throw.
                    System.Data.DataColumn dc = new DataColumn(ct[0, c], typeof(string));
                    dt.Columns.Add(dc);
                }

                // Starts at 1 to skip the header row, so a layout with only a header gives a table
                // with columns but no rows.
                for (int r = 1; r < ct.RowCount; r++)
                {
                    DataRow dr = dt.NewRow();
                    dt.Rows.Add(dr);
                    for (int c = 0; c < ct.ColumnCount; c++)
                    {
                        dr[c] = ct[r, c];
                    }
                }

                return dt;
            }
        }
    }
}
