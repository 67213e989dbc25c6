/*
 * Loads ColumnTemplates.xaml from this assembly once, on the first lookup, and indexes its
 * ColumnTemplate resources by a short name taken from each key. Column and Cell look templates up
 * by that name through GetColumnTemplate.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;

namespace Fennotor.Timereg.GridUtils
{
    internal static class SharedColumnTemplates
    {
        /// <summary>
        /// Captures the word characters before a trailing ColumnTemplate. For example, the key
        /// HoursColumnTemplate gives Hours.
        /// </summary>
        static readonly Regex GetColumnTemplateNameRegex = new Regex(@"(\w+)ColumnTemplate$");

        static readonly string AssemblyName = Assembly.GetExecutingAssembly().GetName().Name;

        static Dictionary<string, ColumnTemplate> columnTemplates;
        static Dictionary<string, ColumnTemplate> ColumnTemplates
        {
            get
            {
                if (columnTemplates == null)
                {
                    InitializeColumnTemplates();
                }
                return columnTemplates;
            }
        }

        static ResourceDictionary LoadResourceDictionary(string name)
        {
            return Application.LoadComponent(new Uri(AssemblyName + ";component/" + name + ".xaml", UriKind.Relative)) as ResourceDictionary;
        }

        public static ColumnTemplate GetColumnTemplate(string templateName)
        {
            // An unknown name returns null instead of throwing.
            if (!ColumnTemplates.ContainsKey(templateName))
                return null;
            return ColumnTemplates[templateName];
        }

        static void InitializeColumnTemplates()
        {
            columnTemplates = new Dictionary<string, ColumnTemplate>();

            var resourceDictionary = LoadResourceDictionary("ColumnTemplates");

            foreach (var key in resourceDictionary.Keys)
            {
                var match = GetColumnTemplateNameRegex.Match(key as string);
                // Keys without the ColumnTemplate suffix are skipped. A value of another type is
                // stored as null, and two keys that yield the same name make Add throw.
                if (!match.Success)
                    continue;
                var templateName = match.Groups[1].Value;
                var template = resourceDictionary[key] as ColumnTemplate;
                columnTemplates.Add(templateName, template);
            }
        }


    }
}
