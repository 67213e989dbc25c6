/*
 * Holds a grid of strings in a lazily created DataTable and converts it to and from one flat
 * string, with ColumnDivider between the cells of a row and RowDivider between rows. Writing
 * through the indexer grows the table as needed, so cells can be set in any order, and reading a
 * cell outside the table gives null. Setting TextData throws away the current table and rebuilds
 * it cell by cell through the indexer. Reading TextData walks every row and column and joins them
 * again. FindColumn and FindRow search one row or one column by each cell's string form.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Fennotor.Common.UniInterop
{
    public sealed class CText : ICText
    {
        #region Constructors

        public CText()
        {
            // The defaults are the characters with codes 6 and 7. Change them through the
            // properties before TextData is set or read, because both directions use the current
            // values.
            ColumnDivider = Convert.ToChar(6);
            RowDivider = Convert.ToChar(7);
        }

        #endregion

        #region Implementations of ICText

        public int ColumnCount
        {
            get
            {
                return DataTable.Columns.Count;
            }
        }

        public int RowCount
        {
            get
            {
                return DataTable.Rows.Count;
            }
        }

        #endregion

        #region Private Methods

        private DataTable dataTable;
        /// <summary>
        /// Creates the table on first access, so the counts and the indexer work on a new instance.
        /// Setting it to null makes the next access start a fresh empty table.
        /// </summary>
        private DataTable DataTable
        {
            get
            {
                if (dataTable == null)
                    dataTable = new DataTable();
                return dataTable;
            }
            set
            {
                dataTable = value;
            }
        }

        #endregion



        #region Public Properties

        public char ColumnDivider { get; set; }

        public char RowDivider { get; set; }

        public string TextData
        {
            get
            {
                // Example: cells "a","b" in row 0 and "c","d" in row 1 give a, column divider, b,
                // row divider, c, column divider, d. A cell that was never set reads as null and
                // appends nothing.
                var rowCount = RowCount;
                var columnCount = ColumnCount;
                var sb = new StringBuilder();
                for (var row = 0; row < rowCount; row++)
                {
                    if (row > 0)
                        sb.Append(RowDivider);
                    for (var column = 0; column < columnCount; column++)
                    {
                        if (column > 0)
                            sb.Append(ColumnDivider);
                        sb.Append(this[row, column]);
                    }
                }
                return sb.ToString();
            }
            set
            {
                // Each divider closes the current cell, and the text after the last divider
                // becomes the final cell. So "a|b¶c" (| column, ¶ row) fills (0,0)=a, (0,1)=b and
                // (1,0)=c in a 2×2 table. Empty text still yields one row with one empty cell.
                DataTable = null;
                var text = value;
                var row = 0;
                var column = 0;
                var lastx = 0;
                for (var i = 0; i < text.Length; i++) {
                    var c = text[i];
                    if (c == ColumnDivider)
                    {
                        var param = text.Substring(lastx, i - lastx);
                        this[row, column] = param;
                        column++;	// move to the next column
                        lastx = i + 1;	// next substring starts after the divider
                    }
                    else if (c == RowDivider)
                    {
                        var param = text.Substring(lastx, i - lastx);
                        this[row, column] = param;
                        row++;
                        column = 0;
                        lastx = i + 1;	// next substring starts after the divider
                    }
                }
                var lastParam = text.Substring(lastx, text.Length - lastx);
                this[row, column] = lastParam;
            }
        }

        public string this[int row, int column] {
            get
            {
                try
                {
                    // Gives null for cells that were never written, because the as cast turns
                    // their DBNull into null. It also gives null for indices past the table, which
                    // throw IndexOutOfRangeException here.
                    return DataTable.Rows[row][column] as string;
                }
                catch (IndexOutOfRangeException)
                {
                    return null;
                }
            }
            set
            {
                var dt = DataTable;

                // Adds default-named columns and empty rows until the target index exists. Setting
                // cell (2,3) on an empty grid therefore creates 3 rows and 4 columns.
                while (dt.Columns.Count <= column)
                    dt.Columns.Add();

                while (dt.Rows.Count <= row)
                    dt.Rows.Add();

                dt.Rows[row][column] = value;
            }
        }

        #endregion

        #region Public Methods

        public int FindColumn(string find, int row)
        {
            // Compares each cell's ToString, so an unset DBNull cell matches the empty string. The
            // lowest matching column index is returned.
            if (row >= RowCount)
                throw new IndexOutOfRangeException("The specified row index is out of range.");

            foreach (DataColumn col in DataTable.Columns)
            {
                if (DataTable.Rows[row][col].ToString() == find)
                {
                    return DataTable.Columns.IndexOf(col);
                }
            }
            return -1;
        }

        public int FindRow(string find, int column)
        {
            if (column >= ColumnCount)
                throw new IndexOutOfRangeException("The specified column index is out of range.");

            // Scans the rows in order and returns the index of the first one whose cell in this
            // column matches. Returns -1 when no row matches.
            return DataTable.AsEnumerable()
                .Select(x=>new {x,value=x[column].ToString()})
                .Where(c=>c.value == find)
                .Select(c=>DataTable.Rows.IndexOf(c.x))
                .DefaultIfEmpty(-1)
                .First();
        }

        #endregion
    }
}
