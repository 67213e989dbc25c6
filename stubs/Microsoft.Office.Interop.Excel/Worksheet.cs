// Compile/run stand-in for Microsoft Excel's interop API (Microsoft.Office.Interop.Excel), written for this
// project. A sheet keeps the values set on its cells in memory.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        internal readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int, int), object>();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1, MaxRows, MaxColumns);
        }

        /// <summary>All cells of the sheet; Cells[row, column] is one cell, counted from 1.</summary>
        public Range Cells { get; }

        /// <summary>The block of cells with Cell1 and Cell2 at opposite corners.</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            var first = (Range)Cell1;
            var second = Cell2 == null || Cell2 == Type.Missing ? first : (Range)Cell2;
            return new Range(this,
                Math.Min(first.Row, second.Row), Math.Min(first.Column, second.Column),
                Math.Max(first.LastRow, second.LastRow), Math.Max(first.LastColumn, second.LastColumn));
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            if (row < 1 || column < 1 || lastRow > Worksheet.MaxRows || lastColumn > Worksheet.MaxColumns || lastRow < row || lastColumn < column)
                throw new ArgumentOutOfRangeException(nameof(row), "The range lies outside the sheet.");
            this.sheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        internal int Row { get; }

        internal int Column { get; }

        internal int LastRow { get; }

        internal int LastColumn { get; }

        /// <summary>One cell, counted from 1 at the range's top left corner.</summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = Row + Convert.ToInt32(RowIndex) - 1;
                int column = Column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column);
            }
        }

        /// <summary>
        /// One cell: its value. Several: a 1-based two-dimensional array of their values. Setting a
        /// two-dimensional array fills the range from its top left corner; a one-dimensional array
        /// fills each row of the range; any other value goes into every cell.
        /// </summary>
        public object Value
        {
            get
            {
                if (Row == LastRow && Column == LastColumn)
                    return Get(Row, Column);

                int rows = LastRow - Row + 1, columns = LastColumn - Column + 1;
                var values = Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < columns; c++)
                        values.SetValue(Get(Row + r, Column + c), r + 1, c + 1);
                return values;
            }
            set
            {
                var array = value as Array;
                for (int r = Row; r <= LastRow; r++)
                {
                    for (int c = Column; c <= LastColumn; c++)
                    {
                        if (array == null)
                        {
                            Set(r, c, value);
                        }
                        else if (array.Rank == 2)
                        {
                            int i = array.GetLowerBound(0) + r - Row, j = array.GetLowerBound(1) + c - Column;
                            if (i <= array.GetUpperBound(0) && j <= array.GetUpperBound(1))
                                Set(r, c, array.GetValue(i, j));
                        }
                        else if (array.Rank == 1)
                        {
                            int j = array.GetLowerBound(0) + c - Column;
                            if (j <= array.GetUpperBound(0))
                                Set(r, c, array.GetValue(j));
                        }
                    }
                }
            }
        }

        private object Get(int row, int column)
            => sheet.Values.TryGetValue((row, column), out var value) ? value : null;

        private void Set(int row, int column, object value)
        {
            if (value == null)
                sheet.Values.Remove((row, column));
            else
                sheet.Values[(row, column)] = value;
        }
    }
}
