/*
 * Wraps a COM text grid in a class addressed by 1-based column and row, where row 1 can serve as a
 * header row. A grid is built from delimited text or a DataTable, then read and edited through the
 * indexers, searched with FindRow and FindCol, and exported with ToDataTable. A name-to-column
 * dictionary follows the header row: it is rebuilt when the whole text is replaced or any row-1
 * cell is written, so lookups by name see current headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using TEXTLib;

namespace Fennotor.Interop.UniV3
{
    public class CText
    { 
        /// <summary>
        /// Holds all cells and counts; every index is narrowed to short before reaching it, so
        /// column and row numbers must fit that range.
        /// </summary>
        protected TEXTLib.c_text _CText;
        /// <summary>
        /// Maps header text to its 1-based column; filled only when HasColumnHeaders is set.
        /// </summary>
        protected Dictionary<string, int> ColByName;

        public bool HasColumnHeaders { get; protected set; }

        /// <summary>
        /// Divider character codes, passed to FromTextData as coldiv and rowdiv.
        /// </summary>
        public enum ReadOrder { Columns = 6 }

        public enum Variant { CR_LF = 13 }
        
        /// <summary>
        /// Parses textdata with the given column and row divider codes, then indexes row 1 as
        /// headers if hascolumnheaders is set.
        /// </summary>
        public static CText FromTextData(string textdata, bool hascolumnheaders = true, int coldiv = 6, int rowdiv = 7)
        {
            return new CText(textdata, hascolumnheaders, coldiv, rowdiv);
        }

        public static CText FromDataTable(DataTable dt, bool hascolumnheaders = true)
        {
            var ct = new CText(hascolumnheaders);
            // Data rows start below the header row when there is one.
            var start = 1;
            if (ct.HasColumnHeaders)
                start = 2;
            // Each write to row 1 goes through the indexer setter, so a table with n columns
            // rebuilds the name index n times.
            for (int col = 0; col < dt.Columns.Count; col++)                
                ct[col+1, 1] = dt.Columns[col].ColumnName;            
            for (int row = 0; row < dt.Rows.Count; row++)            
                for (int col = 0; col < dt.Columns.Count; col++)                
                    ct[col+1, row + start] = dt.Rows[row][col].ToString();
            return ct;
        }

        public CText(bool hascolumnheaders = true)
        {
            // Creates the grid from its class id; this throws if that COM class cannot be created
            // on the machine.
            _CText = (TEXTLib.c_text)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7AE1DB6E-57CD-11D2-8B95-00C0F69079F5")));
            HasColumnHeaders = hascolumnheaders;
            ColByName = new Dictionary<string, int>();
        }

        /// <summary>
        /// Does nothing without headers. Only ArgumentException from Add is swallowed, so for
        /// headers A, B, A the name A keeps column 1; null headers are skipped too, as
        /// ArgumentNullException derives from it.
        /// </summary>
        protected void BuildIndex()
        {
            if (!HasColumnHeaders)
                return;
            ColByName.Clear();
            for (int col = 1; col <= this.ColCount; col++)            
                try
                {
                    ColByName.Add(this[col, 1], col);                    
                }
                catch(Exception ex)
                {
                    if (ex is ArgumentException)                    
                        ; // ignore duplicates
                    else 
                        throw;
                }                            
        }

        protected CText(string textdata, bool hascolumnheaders = true, int coldiv = 6, int rowdiv = 7) : this(hascolumnheaders)
        {
            _CText.TextdataColumnDivider = (short) coldiv;
            _CText.TextdataRowDivider = (short) rowdiv;
            _CText.TextData = textdata;
            // The index is built last, after the text has filled row 1.
            BuildIndex();
        }

        /// <summary>
        /// Writing any row-1 cell rebuilds the name index; with headers off BuildIndex returns at
        /// once.
        /// </summary>
        public string this[int col, int row]
        { 
            get
            { return _CText[(short)col, (short)row];}
            set
            { 
              _CText[(short)col, (short)row] = value;
              if (row == 1)
                BuildIndex();
            }
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException; the row number still counts the header row.
        /// </summary>
        public string this[string colname, int row]
        {
            get
            { return this[ColByName[colname], row]; }
            set
            { this[ColByName[colname], row] = value; }
        }

        public string TextData
        {
            get
            {
                return _CText.TextData;
            }
            set
            {
                _CText.TextData = value;
                BuildIndex();
            }
        }

        public int ColCount
        {
            get
            { return (int) _CText.Cols; }
        }

        public int RowCount
        {
            get
            { return (int)_CText.Rows; }
        }

        public void DeleteCol(int index)
        {
            _CText.RemoveCol((short)index); 
        }

        public void DeleteRow(int index)
        {
            _CText.RemoveRow((short)index);
        }


        /// <summary>
        /// With no defaults given, Range(-1,-1) is passed on, and a null array counts as no match.
        /// </summary>
        protected bool InRanges(int index, Range[] ranges)
        {            
            return InRanges(index, ranges, new Range(-1,-1));
        }

        /// <summary>
        /// True when any range contains index; defaults is handed to each Contains call, and
        /// nullreturn answers a null list, letting callers treat a missing list as including
        /// everything.
        /// </summary>
        protected bool InRanges(int index, Range[] ranges, Range defaults, bool nullreturn = false)           
        {
            if (ranges == null) return nullreturn;
            foreach(var r in ranges)
                if (r.Contains(index, defaults))
                    return true;
            return false;
        }

        /// <summary>
        /// type selects exact equality ("text") or Regex.IsMatch ("regex"); any other type never
        /// matches.
        /// </summary>
        protected bool _Match(string value, string pattern, string type)
        {
            switch (type)
            {
            case "text" : 
                if (value == pattern)
                    return true;
                break;
            case "regex":
                if (Regex.IsMatch(value, pattern))
                    return true;                
                break;
            }
            return false;                   
        }

        /// <summary>
        /// Returns the first matching row in start..end, or -1; an end of zero or less means the
        /// last row, and the default start of 1 includes the header row.
        /// </summary>
        public int FindRow(int col, string pattern, string type = "text", int start = 1, int end = -1)
        {
            end = end > 0 ? end : this.RowCount;
            for (int row = start; row <= end; row++)
                if (this._Match(this[col, row], pattern, type))
                    return row;
            return -1;
        }

        /// <summary>
        /// Same scan across the columns of one row.
        /// </summary>
        public int FindCol(int row, string pattern, string type = "text", int start = 1, int end = -1)
        {
            end = end > 0 ? end : this.ColCount;
            for (int col = start; col <= end; col++)
                if (this._Match(this[col,row], pattern, type))
                   return col;
            return -1;
        }

        public DataTable ToDataTable()
        {
            return ToDataTable((Range[])null);
        }

        public DataTable ToDataTable(Range colrange)
        {
            return ToDataTable(new Range[] { colrange });
        }

        /// <summary>
        /// Works in two passes: pick columns and give each a unique string-typed name, then copy
        /// the picked rows. Null include lists take everything, null exclude lists drop nothing.
        /// </summary>
        public DataTable ToDataTable(Range[] colranges = null,
                           Range[] excludecols = null,
                           Range[] rowranges = null,
                           Range[] excluderows = null)
        {
            DataTable dt = new DataTable();
            var cmap = new Dictionary<int, int>();
            for (int col = 1; col <= this.ColCount; col++)
            {
                // Include col?
                // - either it's in at least one of the ranges in colranges
                // - or colranges is not set at all
                // - But not in any of the ranges in excludecols
                if ((InRanges(col, colranges, new Range(1, this.ColCount), true)
                    && !InRanges(col, excludecols)))                
                {
                    string colname = "";
                    if (this.HasColumnHeaders)
                        colname = this[col,1];
                    else
                        colname = "Col" + col.ToString();
                    // A repeated name gets a counter: a third Name becomes Name2 once Name and
                    // Name1 exist.
                    string _colname = colname;
                    Int32 i = 1;
                    while(dt.Columns.Contains(_colname))                    
                        _colname = colname + (i++).ToString();                    
                    var c = dt.Columns.Add(_colname, typeof(String));
                    // cmap maps each DataTable column index to the grid column it copies.
                    cmap.Add(dt.Columns.IndexOf(c), col);                                        
                }

            }
            // Row ranges use grid row numbers, so with headers the first data row is 2.
            var start = 1;
            if (this.HasColumnHeaders)
                start = 2;
            for (int row = start; row <= this.RowCount; row++)
            {
                if (InRanges(row, rowranges, new Range(1, this.RowCount), true) &&
                    !InRanges(row, excluderows))
                {
                    DataRow dr = dt.NewRow();
                    foreach (var cm in cmap)
                        dr[cm.Key] = this[cm.Value, row];
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
    
    }
}
