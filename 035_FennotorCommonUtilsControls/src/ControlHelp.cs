using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Common.Utils.Controls {
    /// <summary>
    /// Used to setup controls with a datatable
    /// </summary>
    public class ControlHelp {
        /// <summary>
        /// rootcontrol is basically where all the controls are on
        /// as in a form , a tabpage etc.
        /// </summary>
        public object RootControl { get; protected set; }

        /// <summary>
        /// Sets RootControl to rootcontrol 
        /// </summary>
        /// <param name="rootcontrol">RootControl</param>
        public ControlHelp(object rootcontrol) {
            RootControl = rootcontrol;
        }

        /// <summary>
        /// Sets the value described by the name, in the form "controlname.PropertyName" to the value
        /// and setups the control like positions on form etc.
        /// </summary>
        /// <param name="dt"></param>
        public void Setup(DataTable dt) {
            foreach (DataRow dr in dt.Rows) {
                SetControlProperty(dr["Name"].ToString(), dr["Value"]);
            }
        }

        /// <summary>
        /// Sets up a property value on a control
        /// </summary>
        /// <param name="control">a control, or any object which holds the properties to set...</param>
        /// <param name="propertyInfo">a property, for instance "Text" or "Width"</param>
        /// <param name="value">the new value</param>
        /// <param name="index">the index</param>
        public void SetControlProperty(object control, PropertyInfo propertyInfo, object value, object[] index) {
            Type proptype = propertyInfo.PropertyType;
            // check to see if PropertyInfo is an IList<> of some sort.
            // is so get the type of the real property, and not the IList<>
            if (proptype.IsGenericType) {
                // Only an IList<T> property is unwrapped to T; other generic types keep their own
                // type, so an index on them is passed as is.
                Type genericTypeDef = proptype.GetGenericTypeDefinition();
                if (genericTypeDef == typeof(IList<>)) {
                    proptype = proptype.GetGenericArguments()[0];
                }
            } else if (index != null) {
                if (proptype.IsArray) {
                    proptype = proptype.GetElementType();
                } else {
                    // Assumes the indexed type carries a DefaultMemberAttribute; without one the
                    // [0] lookup throws. The default member (usually "Item") becomes the property
                    // that is set.
                    DefaultMemberAttribute dma = (DefaultMemberAttribute)proptype.GetCustomAttributes(typeof(DefaultMemberAttribute), true)[0];
                    string defname = dma.MemberName;
                    propertyInfo = proptype.GetProperty(defname);
                    proptype = propertyInfo.PropertyType;
                }
            }
            // Converts the raw table value to the target type before SetValue, since reflection
            // does not coerce types on its own.
            value = value.To(proptype);
            propertyInfo.SetValue(control, value, index);
        }

        /// <summary>
        /// Setsup a property in a control bye using a string representation for the property and the name in 
        /// the form "controlname.PropertyName" to the value. 
        /// This should could just as well be a form, tabpage or god knows what.
        /// This is used for storing the layout of a form in a unified manner, where a generic class is used for
        /// the purpose.
        /// </summary>
        /// <param name="controlname">controlname.propertyname</param>
        /// <param name="value">the new value</param>
        public void SetControlProperty(string controlname, object value) {
            // Matches a trailing index such as "Items[3]", giving "Items" in group 1 and "3" in
            // group 2; names without brackets do not match and keep a null index.
            Regex arrayindexer = new Regex(@"^(.*)\[(.*)\]$", RegexOptions.Compiled );
            string cnamequeue = controlname.ToString();
            string[] cnames = cnamequeue.Split('.');
            FieldInfo fieldinfo;
            PropertyInfo propertyInfo;
            int i;
            string cname;
            object cindex;
            Object control = RootControl;
            string defname;
            Match arraymatch;

            // Walks the dotted path from RootControl one segment at a time; the last segment is
            // the one that gets set.
            for (i = 0; i < cnames.Length; i++) {
                cname = cnames[i];
                cindex = null;
                arraymatch = arrayindexer.Match(cname);
                if (arraymatch != null && arraymatch.Success) {
                    cname = arraymatch.Groups[1].Value;
                    cindex = arraymatch.Groups[2].Value;
                }
                
                propertyInfo = control.GetType().GetProperty(cname, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                Object obj = null;
                if (propertyInfo != null) {
                    // Read before indexing is handled; for an indexed property this call without
                    // arguments throws.
                    obj = propertyInfo.GetValue(control, null);
                    bool propIndexed = propertyInfo.GetIndexParameters().Length > 0;

                    object[] index = null;
                    if (cindex != null) {
                        // The text between the brackets is always parsed as an int, so only
                        // numeric indexes work.
                        index = new object[] { ((string)cindex).To<int>() };
                        if (!propIndexed) {
                            // The property itself takes no index, so the index is applied to the
                            // object it returns through that object's default member.
                            Type proprealType = obj.GetType();
                            DefaultMemberAttribute dma = (DefaultMemberAttribute)proprealType.GetCustomAttributes(typeof(DefaultMemberAttribute), true)[0];
                            defname = dma.MemberName;
                            propertyInfo = proprealType.GetProperty(defname);
                            control = i >= cnames.Length - 1 ? obj : propertyInfo.GetValue(obj, index);
                        } else {
                            control = obj;                                
                        }
                    }
                    // Reaching the last segment sets the value and ends the walk, even if the set
                    // itself would fail.
                    if (i >= cnames.Length - 1) {
                        SetControlProperty(control, propertyInfo, value, index);
                        return;
                    }
                    if (cindex != null && propIndexed != false) {
                        obj = propertyInfo.GetValue(control, null);
                    } else if (cindex != null && !propIndexed) {
                        // cannnot get property value
                        continue;
                    } else {
                        obj = propertyInfo.GetValue(control, index);
                    }
                } else {
                    // if it didnt have a property, lets try field...
                    fieldinfo = control.GetType().GetField(cname, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    // An unknown name ends the call silently; nothing is set and no error is
                    // raised.
                    if (fieldinfo == null) {
                        return;
                    }
                    obj = fieldinfo.GetValue(control);
                }
                // A null anywhere along the path also ends the walk without setting anything.
                if (obj == null) {
                    return;
                }
                control = obj;
            }
        }
    }

}
