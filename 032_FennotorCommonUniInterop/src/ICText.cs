/*
 * Declares the grid-of-strings contract that CText implements: its dimensions, the two divider
 * characters, the flat TextData form, and searches by row or by column.
 */
namespace Fennotor.Common.UniInterop
{
    /// <summary>
    /// Interface to CText operations.
    /// </summary>
    public interface ICText
    {
        int ColumnCount { get; }
        char ColumnDivider { get; set; }
        int RowCount { get; }
        char RowDivider { get; set; }
        string TextData { get; set; }
        int FindColumn(string find, int row);
        int FindRow(string find, int column);
    }
}
