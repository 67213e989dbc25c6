using System.Xml.Serialization;

namespace Fennotor.Common.UserInterfaces.Settings
{
    /// <summary>
    /// SelectorItem
    /// </summary>
    [XmlType("Item")]
    public class SelectorItem
    {
        /// <summary>
        /// Name (id/key)
        /// </summary>
        [XmlAttribute()]
        public virtual string Name { get; set; }

        /// <summary>
        /// Selected
        /// </summary>
        [XmlAttribute()]
        public virtual bool Selected { get; set; }

        /// <summary>
        /// Displayed name (non-serialized)
        /// </summary>
        [XmlIgnore()]
        public virtual string DisplayName { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public SelectorItem()
        {

        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="selected"></param>
        /// <param name="displayname"></param>
        public SelectorItem(string name, bool selected = false, string displayname = "")
            : this()
        {
            this.Name = name;
            this.Selected = selected;
            // An empty display name falls back to the item name; a null display name throws here
            // because Length is read.
            this.DisplayName = displayname.Length > 0 ? displayname : this.Name;
        }
        /// <summary>
        /// Copy item
        /// </summary>
        /// <returns></returns>
        public virtual SelectorItem Copy()
        {
            SelectorItem newitem = new SelectorItem();
            newitem.Name = this.Name;
            newitem.Selected = this.Selected;
            // The copy takes Name as its display name, so a custom DisplayName is not carried
            // over; DisplayName is also not serialized, so loaded items have none until set.
            newitem.DisplayName = this.Name;
            return newitem;
        }
    }
}
