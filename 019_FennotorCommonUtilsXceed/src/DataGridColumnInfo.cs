/*
 * Bundles one grid column's name, type, optional binding path and Xceed column with the helper
 * that set it up, plus a bag of string parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Fennotor.Common.Utils.Xceed
{
    public class DataGridColumnInfo
    {
        public DataGridControlHelper Helper { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Setup fills this from layout columns whose names start with "+", storing each under the
        /// name without that prefix.
        /// </summary>
        public IDictionary<string, string> Parameters { get; protected set; }

        public string BindingPath { get; set; }

        public global::Xceed.Wpf.DataGrid.Column Column { get; set; }

        #region Constructor

        public DataGridColumnInfo(string name, string type, DataGridControlHelper helper, global::Xceed.Wpf.DataGrid.Column dataGridColumn, string bindingPath = null)
        {
            this.Name = name;
            this.Type = type;
            // Starts empty so that entries can be added without a null check.
            this.Parameters = new Dictionary<string, string>();
            this.Helper = helper;
            this.Column = dataGridColumn;
            this.BindingPath = bindingPath;
        }

        #endregion
    }
}
