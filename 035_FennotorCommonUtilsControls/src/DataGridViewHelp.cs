using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Common.Utils.Controls {
    /// <summary>
    /// a helper class for setting up datagridview columns in a unified manner
    /// </summary>
    public class DataGridViewHelp {
        /// <summary>
        /// the datagridview being used
        /// </summary>
        public DataGridView DataGridView { get; protected set; }

        /// <summary>
        /// Creates a new instance of the helper
        /// </summary>
        /// <param name="datagridview">datagridview</param>
        public DataGridViewHelp(DataGridView datagridview) {
            DataGridView = datagridview;
        }

        /// <summary>
        /// Creates the needed datagridviewcolumn in a datagridview, acording to the definition
        /// given in the provided dt (datatable).   This must contain information to build the
        /// Columns with the right properties.
        /// </summary>
        /// <param name="dt"></param>
        public void Setup(DataTable dt) {
            int displayIndex = 0;
            foreach (DataRow dr in dt.Rows) {
                string colname = (string)dr["Name"];
                // A name such as "regex:^col" applies the row to every matching column; a name
                // without ':' targets one column by name.
                string[] modcmd = colname.Split(':');
                if (modcmd.Length > 1) {
                    switch (modcmd[0]) {
                        case "regex":
                            // The pattern is everything after the first ':'; any later ':' splits
                            // off more parts that are ignored. Prefixes other than "regex" do
                            // nothing.
                            Regex re = new Regex(modcmd[1]);
                            // Regex-matched columns keep their DisplayIndex, and no column is
                            // created for them.
                            foreach (DataGridViewColumn column in DataGridView.Columns) {
                                if (re.IsMatch(column.Name)) {
                                    SetupColumn(column, dr);
                                }
                            }
                            break;
                    }
                } else {
                    DataGridViewColumn dgc = DataGridView.Columns[colname];
                    if (dgc == null) {
                        // An unknown name adds a new text column, so the table can define columns
                        // the grid lacks.
                        dgc = new DataGridViewColumn();
                        dgc.CellTemplate = new DataGridViewTextBoxCell();
                        dgc.Name = colname;
                        DataGridView.Columns.Add(dgc);
                    }
                    // Plain-named columns take the order of their rows: the first such row gets 0,
                    // the next 1, and so on, whatever rows are between.
                    dgc.DisplayIndex = displayIndex++;
                    SetupColumn(dgc, dr);
                }
            }
        }

        /// <summary>
        /// Sets properties on the datagridviewcolumn according to the information and definitions
        /// given in the datarow.
        /// 
        /// Basically each column in the datarow contains the name for property to assign, 
        /// for instance DiplayIndex, Width, Visible etc.
        /// 
        /// DataGridViewColumn min width it 5. 
        /// 
        /// </summary>
        /// <param name="dgvc">datagridviewcolumn</param>
        /// <param name="dr">datarow</param>
        protected void SetupColumn(DataGridViewColumn dgvc, DataRow dr) {
            string v;
            foreach (DataColumn dc in dr.Table.Columns) {
                try {
                    // The cast needs string cells; a DBNull cell is read as null and skipped.
                    v = dr.IsNull(dc) ? null : (string)dr[dc];
                    // An empty cell leaves the property at its current value.
                    if (v == null || v.Length < 1) {
                        continue;
                    }
                    switch (dc.ColumnName) {
                        case "Name":
                            // Name only picks the column and is not set again as a property.
                            continue;
                        default:
                            SetProperty(dgvc, dc.ColumnName, dr[dc]);
                            break;
                    }
                } catch (System.NotFiniteNumberException) {
                }
            }
        }

        /// <summary>
        /// Sets a property or field using a string definition, for instance col1.width = 10
        /// in the form "propname.childprop.childprop.child.attrib.... etc"
        /// </summary>
        /// <param name="rootobject">object to enum</param>
        /// <param name="name">namequeueue</param>
        /// <param name="value">the value to assign to the property</param>
        public void SetProperty(object rootobject, string name, object value) {
            string namequeue = name.ToString();
            int i;
            string[] names = namequeue.Split('.');
            FieldInfo fieldinfo;
            PropertyInfo propertyInfo;
            object obj = rootobject;

            // Every segment but the last is resolved to an object; the last names the property to
            // set.
            for (i = 0; i < names.Length - 1; i++) {
                propertyInfo = obj.GetType().GetProperty(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (propertyInfo != null) {
                    obj = propertyInfo.GetValue(obj, null);
                } else {
                    fieldinfo = obj.GetType().GetField(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (fieldinfo == null) {
                        return;
                    }
                    obj = fieldinfo.GetValue(obj);
                }
                if (obj == null) {
                    return;
                }
            }

            if (obj == null) {
                return;
            }
            // Unlike the earlier segments, the last one is looked up among public properties only.
            propertyInfo = obj.GetType().GetProperty(names.Last());
            // An unknown final property is skipped silently.
            if (propertyInfo == null) {
                return;
            }
            value = value.To(propertyInfo.PropertyType);
            propertyInfo.SetValue(obj, value, null);
        }

    }
}
