// Compile/run stand-in for ValueInjecter (the Omu.ValueInjecter library), written for this project.
using System.Reflection;

namespace Omu.ValueInjecter.Utils
{
    public static class Extensions
    {
        /// <summary>The public instance properties of the object's type.</summary>
        public static PropertyInfo[] GetProps(this object o)
        {
            return o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }
    }
}
