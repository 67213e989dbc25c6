/*
 * Defines an attribute that carries a column name given at construction.
 */
using System;

namespace Fennotor.Common.UniInterop.Layouts
{
    public class LayoutColumnAttribute : Attribute
    {
        /// <summary>
        /// Get-only, so the constructor sets it once; null is stored unchecked.
        /// </summary>
        public string Name { get; }

        public LayoutColumnAttribute(string name) => Name = name;
    }
}
