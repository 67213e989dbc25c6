using System.Linq;
using System.Reflection;
using Fennotor.Common.Utils.ObjectExtensions;

namespace Fennotor.Common.Utils
{
    public static class ReflectUtils
    {
        /// <summary>
        /// Sets a property given by a dotted path from the root object, such as "Header" or
        /// "CellStyle.Format", converting the value to the property's type. Works as 035's
        /// DataGridViewHelp.SetProperty: a path segment that is missing or null sets nothing.
        /// </summary>
        public static void SetRelativeProperty(object rootObject, string name, object value)
        {
            string[] names = name.Split('.');
            object obj = rootObject;

            // Every segment but the last is resolved to an object; the last names the property to
            // set.
            for (int i = 0; i < names.Length - 1; i++)
            {
                PropertyInfo propertyInfo = obj.GetType().GetProperty(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (propertyInfo != null)
                {
                    obj = propertyInfo.GetValue(obj, null);
                }
                else
                {
                    FieldInfo fieldInfo = obj.GetType().GetField(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (fieldInfo == null)
                    {
                        return;
                    }
                    obj = fieldInfo.GetValue(obj);
                }
                if (obj == null)
                {
                    return;
                }
            }

            PropertyInfo property = obj.GetType().GetProperty(names.Last());
            if (property == null)
            {
                return;
            }
            property.SetValue(obj, value.To(property.PropertyType), null);
        }
    }
}
