using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Fennotor.Common.Utils.Controls {
    /// <summary>
    /// Stores info about a DataGridViewColumn
    /// </summary>
    [XmlType("Column")]
    public class DataGridViewColumnPreference {
        /// <summary>
        /// Name of datagridviewcolumn
        /// </summary>
        [XmlAttribute]
        public string Name;
        /// <summary>
        /// Width of datagridviewcolumn
        /// </summary>
        public int Width;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public DataGridViewColumnPreference() { }

        /// <summary>
        /// Creeates a new isntance with Name set 
        /// </summary>
        /// <param name="name">Name</param>
        public DataGridViewColumnPreference(string name) : this() {
            // Name is the key in DataGridViewColumnPreferenceCollection, so it must be set before
            // the preference is added there.
            Name = name;
        }

        /// <summary>
        /// Creeates a new isntance with Name set  to the name of the column
        /// and stores additional columns info from the column
        /// </summary>
        /// <param name="column">column</param>
        public DataGridViewColumnPreference(DataGridViewColumn column) : this(column.Name) {
            Store(column);
        }

        /// <summary>
        /// Stores info about the DataGridViewColumn
        /// </summary>
        /// <param name="column">DataGridViewColumn</param>
        public void Store(DataGridViewColumn column) {
            // Only Width is captured; any other column setting is left unsaved.
            Width = column.Width;
        }

        /// <summary>
        /// Sets the saved values to the datagridviewcolumn
        /// </summary>
        /// <param name="column">column</param>
        public void Apply(DataGridViewColumn column) {
            // Width is written back unchecked; DataGridView rejects widths below the column's
            // MinimumWidth.
            column.Width = Width;
        }
    }

    /// <summary>
    /// Stores info about the columns of a DataGridView
    /// </summary>
    [XmlType("ColumnPreferences")]
    public class DataGridViewColumnPreferenceCollection : KeyedCollection<string, DataGridViewColumnPreference> {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        public DataGridViewColumnPreferenceCollection() { }

        /// <summary>
        /// Creates a new instance, and stores info about columns in the 
        /// datagridview into the new instance
        /// </summary>
        /// <param name="dataGridView"></param>
        public DataGridViewColumnPreferenceCollection(DataGridView dataGridView) : this() {
            Store(dataGridView);
        }

        /// <summary>
        /// Gets the key used to store the preferences by
        /// </summary>
        /// <param name="item">a preference</param>
        /// <returns>Name of the column</returns>
        protected override string GetKeyForItem(DataGridViewColumnPreference item) {
            // Column names act as keys, so two columns with the same name make Add throw.
            return item.Name;
        }

        /// <summary>
        /// stores the information about a datagridview's columns
        /// </summary>
        /// <param name="dataGridView">a datagridview</param>
        public void Store(DataGridView dataGridView) {
            // Clears the collection first so that columns removed since the last store do not
            // linger.
            Clear();
            foreach (DataGridViewColumn column in dataGridView.Columns) {
                Add(new DataGridViewColumnPreference(column));
            }
        }

        /// <summary>
        /// Applies current datagridviewcollectionpreferences to
        /// a datagridview, that is setup the attributes given by the
        /// preferences to the datagridviewcolumn in the datagridview
        /// </summary>
        /// <param name="dataGridView">datagridview to be setup</param>
        public void Apply(DataGridView dataGridView) {
            foreach (DataGridViewColumnPreference columnpref in this) {
                try {
                    // The string indexer on DataGridViewColumnCollection returns null for an
                    // unknown name, which the null check covers; preferences for missing columns
                    // are skipped.
                    DataGridViewColumn column = dataGridView.Columns[columnpref.Name];
                    if (column != null) {
                        columnpref.Apply(column);
                    }
                } catch (KeyNotFoundException) {
                    // dont check this
                }
            }
        }
    }
}
