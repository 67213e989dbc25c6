using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace Fennotor.Common.UserInterfaces.Settings
{
    /// <summary>
    /// SelectorItemCollection
    /// </summary>
    [XmlType("SelectorItems")]
    public class SelectorItemCollection : System.Collections.ObjectModel.KeyedCollection<string, SelectorItem>
    {
        /// <summary>
        /// Get Key for item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override string GetKeyForItem(SelectorItem item)
        {
            // The item name is the collection key, so two items with the same name cannot both be
            // added, and renaming an item after it is added leaves it under its old key.
            return item.Name;
        }

        /// <summary>
        /// Copy whole collection
        /// </summary>
        /// <returns></returns>
        public virtual SelectorItemCollection Copy()
        {
            // Each item is copied, so changing Selected on the copy does not touch this
            // collection.
            SelectorItemCollection coll = new SelectorItemCollection();
            foreach (SelectorItem item in this)
            {
                coll.Add(item.Copy());
            }
            return coll;
        }

        /// <summary>
        /// Load state from a file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool LoadStateFile(string filename)
        {
            using (StreamReader sw = new StreamReader(filename))
            {
                return LoadState(sw);
            }
        }

        /// <summary>
        /// Load state (xml)
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public bool LoadState(string xml)
        {

            StringReader sw = new StringReader(xml);
            return LoadState(sw);
        }

        /// <summary>
        /// Load state (xml) from a textreader
        /// </summary>
        /// <param name="tr"></param>
        /// <returns></returns>
        public bool LoadState(TextReader tr)
        {
            XmlSerializer xs = new XmlSerializer(typeof(SelectorItemCollection));
            try
            {
                // Deserializing builds a separate collection; only names and Selected flags come
                // from the XML, and it is merged onto the current items below.
                SelectorItemCollection restored = (SelectorItemCollection)xs.Deserialize(tr);
                return LoadState(restored);
            }
            catch (System.InvalidOperationException e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                System.Diagnostics.Debug.Assert(false);
                // Invalid XML leaves this collection unchanged and reports false instead of
                // throwing.
                return false; // XML wasn't valid - or could be old version
            }
        }

        /// <summary>
        /// Load state (single instance of collections)
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public virtual bool LoadState(SelectorItemCollection items)
        {
            // The current items are moved aside so the saved order can be rebuilt from them; the
            // item objects themselves are kept, not replaced.
            SelectorItemCollection tmp = new SelectorItemCollection();
            foreach (SelectorItem item in this)
            {
                tmp.Add(item);
            }

            this.Clear();
            SelectorItem thisitem;
            foreach (SelectorItem item in items)
            {
                // Saved names with no matching current item are dropped, so a removed column never
                // comes back from old settings.
                if (tmp.Contains(item.Name))
                {
                    thisitem = tmp[item.Name];
                    thisitem.Selected = item.Selected;
                    tmp.Remove(thisitem);
                    this.Add(thisitem);
                }
            }
            // Current items missing from the saved state go at the end in their existing order,
            // e.g. saved B,A with current A,B,C gives B,A,C.
            foreach (SelectorItem item in tmp)
            {
                this.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Get State xml
        /// </summary>
        /// <returns></returns>
        public string GetStateXML()
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(sw);
            xtw.Formatting = Formatting.Indented;
            if (SaveState(xtw))
            {
                // An empty string is returned only if SaveState reports failure, which the shown
                // SaveState never does.
                return sw.ToString();
            }
            return "";
        }

        /// <summary>
        /// Save state to file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool SaveStateFile(string filename)
        {
            StreamWriter sw = new StreamWriter(filename);
            XmlTextWriter xtw = new XmlTextWriter(sw);
            xtw.Formatting = Formatting.Indented;
            try
            {
                return SaveState(xtw);
            }
            finally
            {
                // Closing the XML writer also closes the underlying file stream, so the file is
                // flushed even if serialization throws.
                xtw.Close();
            }
        }

        /// <summary>
        /// Save state (xml) to an xmltextwriter
        /// </summary>
        /// <param name="xtw"></param>
        /// <returns></returns>
        public bool SaveState(XmlTextWriter xtw)
        {
            XmlSerializer xs = new XmlSerializer(typeof(SelectorItemCollection));
            xs.Serialize(xtw, this);
            return true;
        }
    }
}
