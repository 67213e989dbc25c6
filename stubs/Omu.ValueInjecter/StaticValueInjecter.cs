// Compile/run stand-in for ValueInjecter (the Omu.ValueInjecter library), written for this project.
// InjectFrom copies, by reflection, each public property of a source that the target has with the
// same name and type.
using System.Reflection;
using Omu.ValueInjecter.Utils;

namespace Omu.ValueInjecter
{
    public static class StaticValueInjecter
    {
        /// <summary>
        /// Copies into target every readable public instance property of each source (in order)
        /// whose name and type match a writable public instance property of target. Returns target.
        /// </summary>
        public static object InjectFrom(this object target, params object[] source)
        {
            if (target == null || source == null)
                return target;

            foreach (var item in source)
            {
                if (item == null)
                    continue;

                foreach (var sourceProperty in item.GetProps())
                {
                    if (sourceProperty.GetIndexParameters().Length != 0 || sourceProperty.GetGetMethod() == null)
                        continue;

                    var targetProperty = FindTargetProperty(target, sourceProperty);
                    if (targetProperty == null)
                        continue;

                    targetProperty.SetValue(target, sourceProperty.GetValue(item, null), null);
                }
            }

            return target;
        }

        /// <summary>The target's writable, non-indexed property with the source property's name and type.</summary>
        private static PropertyInfo FindTargetProperty(object target, PropertyInfo sourceProperty)
        {
            foreach (var property in target.GetProps())
            {
                if (property.Name == sourceProperty.Name
                    && property.PropertyType == sourceProperty.PropertyType
                    && property.GetIndexParameters().Length == 0
                    && property.GetSetMethod() != null)
                    return property;
            }
            return null;
        }
    }
}
