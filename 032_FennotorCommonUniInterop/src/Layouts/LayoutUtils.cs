/*
 * Maps CText grids to arrays of model objects and back, with row 0 holding column names and each
 * later row holding one object. Each model type's public instance properties are read by
 * reflection once and cached. A property's column name is its own name unless a
 * LayoutColumnAttribute supplies another one. Reading matches header cells to these names and
 * converts each cell with Convert.ChangeType; writing outputs every mapped property as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Fennotor.Common.UniInterop.Layouts
{
    public static class LayoutUtils
    {
        /// <summary>
        /// Cache keyed by model type and filled on first use by GetModelMappingInfo, so reflection
        /// runs once per type.
        /// </summary>
        private static readonly Dictionary<Type, ModelMappingInfo> ModelMappings = new Dictionary<Type, ModelMappingInfo>();

        #region Supporting Types and Members

        private class LayoutColumnMapping
        {
            public LayoutColumnMapping(string columnName, PropertyInfo propertyInfo)
            {
                ColumnName = columnName;
                PropertyInfo = propertyInfo;
            }

            public string ColumnName { get; }
            public PropertyInfo PropertyInfo { get; }
        }

        private class ModelMappingInfo
        {
            public ModelMappingInfo(IEnumerable<LayoutColumnMapping> layoutColumnMappings)
            {
                LayoutColumnMappings = layoutColumnMappings.ToArray();
            }

            public LayoutColumnMapping[] LayoutColumnMappings { get; }
        }

        /// <summary>
        /// Makes one mapping per public instance property, in the order reflection returns them;
        /// that order sets the column order in SerializeLayout. Properties that end up with the
        /// same column name all stay in the list.
        /// </summary>
        private static ModelMappingInfo GenerateModelMappingInfo(Type modelType)
        {
            var propertyInfos = modelType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .ToArray();

            var layoutColumnMappings = new List<LayoutColumnMapping>(propertyInfos.Length);

            foreach (var prop in propertyInfos)
            {
                var columnName = prop.Name;
                var attr = prop.GetCustomAttribute<LayoutColumnAttribute>();
                if (attr != null)
                {
                    columnName = attr.Name;
                }
                layoutColumnMappings.Add(new LayoutColumnMapping(columnName, prop));
            }

            var modelInfo = new ModelMappingInfo(layoutColumnMappings);
            return modelInfo;
        }

        private static ModelMappingInfo GetModelMappingInfo(Type modelType)
        {
            // Check if mapping for type already exists
            ModelMappingInfo modelMappingInfo;
            if (ModelMappings.TryGetValue(modelType, out modelMappingInfo))
            {
                // Return existing model mapping info
                return modelMappingInfo;
            }
            
            // Create mapping info and add to existing mappings
            modelMappingInfo = GenerateModelMappingInfo(modelType);
            ModelMappings.Add(modelType, modelMappingInfo);
            return modelMappingInfo;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Strongly types a collection from deserialized CText data.
        /// </summary>
        public static T[] DeserializeLayout<T>(string textData) where T : new()
        {
            // Example: row 0 holding "Id" and "Name" and row 1 holding "7" and "Bob" produces one
            // T with those two properties set, provided T maps properties to those names.
            var mappingInfo = GetModelMappingInfo(typeof (T));
            var dataText = new CText();
            dataText.TextData = textData;
            var columnCount = dataText.ColumnCount;
            var columnMapping = new Dictionary<int, PropertyInfo>(columnCount);

            for (var column = 0; column < columnCount; column++)
            {
                // Header cells without a matching property are skipped. If two properties map to
                // the same name, SingleOrDefault throws InvalidOperationException.
                var columnName = dataText[0, column];

                // Try to obtain a mapping for the column. 
                // This can return null, if the current column is not present on the model.
                var columnMap = mappingInfo.LayoutColumnMappings.SingleOrDefault(m => m.ColumnName == columnName);
                if (columnMap != null)
                {
                    // Keys are the grid's column indices, so the result does not depend on the
                    // order of the columns in the text.
                    columnMapping.Add(column, columnMap.PropertyInfo);
                }
            }

            var rowCount = dataText.RowCount;
            var results = new List<T>(rowCount);
            
            // Skip row 0, as it used for the column names
            for (var row = 1; row < rowCount; row++)
            {
                // Properties that have no column in the text keep the values the parameterless
                // constructor gave them.
                var instance = new T();
                foreach (var mapping in columnMapping)
                {
                    var column = mapping.Key;
                    var propInfo = mapping.Value;
                    var value = dataText[row, column];
                    // Turns the cell string into the property type, for example "7" into the int
                    // 7. A null cell for a value type, or text in the wrong format, makes Convert
                    // throw.
                    propInfo.SetValue(instance, Convert.ChangeType(value, propInfo.PropertyType));
                }
                results.Add(instance);
            }
            return results.ToArray();
        }

        /// <summary>
        /// Strongly types a collection by converting it to CText.
        /// </summary>
        public static string SerializeLayout<T>(IEnumerable<T> items)
        {
            var mappingInfo = GetModelMappingInfo(typeof (T));
            var ctext = new CText();
            // The new grid's ColumnCount is 0 here, so this argument is only an initial capacity.
            var columnMapping = new Dictionary<int, PropertyInfo>(ctext.ColumnCount);
            int columnCount = 0;
            foreach (var columnMap in mappingInfo.LayoutColumnMappings)
            {
                // The header row gets every mapped column name, so the output has row 0 even when
                // items is empty, as long as T has a public property.
                ctext[0, columnCount] = columnMap.ColumnName;
                columnMapping.Add(columnCount, columnMap.PropertyInfo);
                columnCount++;
            }

            int row = 1;
            foreach (var item in items)
            {
                foreach (var mapping in columnMapping)
                {
                    var column = mapping.Key;
                    var propInfo = mapping.Value;
                    // Convert.ToString writes null property values as empty text. Data rows start
                    // at 1, below the header.
                    ctext[row, column] = Convert.ToString(propInfo.GetValue(item));
                }
                row++;
            }

            // With the default dividers, this is the same format DeserializeLayout reads back.
            return ctext.TextData;
        } 

        #endregion
    }
}
