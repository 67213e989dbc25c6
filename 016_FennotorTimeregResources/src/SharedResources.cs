// ReSharper disable StringLiteralTypo
#nullable enable

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Fennotor.Timereg.Resources
{
    public static class SharedResources
    {
        /// <summary>
        /// Name of the assembly this code is compiled into, used as the prefix of each dictionary
        /// URI so names resolve inside this assembly.
        /// </summary>
        static readonly string
            ResourceAssemblyName = Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>
        /// Cache keyed by dictionary name, so each XAML file is loaded once and the same instance
        /// is merged into every element that asks for it; a load that yields no ResourceDictionary
        /// is cached as null.
        /// </summary>
        static readonly Dictionary<
                string, ResourceDictionary>
            sharedDictionaries = new Dictionary<string, ResourceDictionary>();

        #region Attached properties

        /// <summary>
        /// Attached string property holding semicolon-separated dictionary names; setting it in
        /// XAML triggers OnMergedDictionariesChanged, which does the merging.
        /// </summary>
        public static readonly DependencyProperty MergedDictionariesProperty =
            DependencyProperty.RegisterAttached(
                "MergedDictionaries",               // name
                typeof(string),                     // variable type
                typeof(SharedResources),            // owner type
                new FrameworkPropertyMetadata(null,
                    OnMergedDictionariesChanged));


        public static string GetMergedDictionaries(DependencyObject d)
        {
            return (string)d.GetValue(MergedDictionariesProperty);
        }

        public static void SetMergedDictionaries(DependencyObject d, string value)
        {
            d.SetValue(MergedDictionariesProperty, value);
        }

        static void OnMergedDictionariesChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // A null or empty value does nothing, and dictionaries merged by an earlier value are
            // never removed.
            var dictionaryNames = e.NewValue as string;
            if (string.IsNullOrEmpty(dictionaryNames))
                return;

            // For example, "Colors;Brushes" merges Colors.xaml and then Brushes.xaml in that
            // order, so keys in the later one win on lookup.
            var dictionaries = dictionaryNames.Split(';');

            foreach (string dictionaryName in dictionaries)
            {
                var dictionary = GetResourceDictionary(dictionaryName);

                if (dictionary is not null)
                {
                    // Only FrameworkElement and FrameworkContentElement are handled; any other
                    // target is ignored.
                    if (d is FrameworkElement element)
                        element.Resources.MergedDictionaries.Add(dictionary);
                    else if (d is FrameworkContentElement contentElement)
                        contentElement.Resources.MergedDictionaries.Add(dictionary);
                }
            }
        }

        #endregion
        static ResourceDictionary? GetResourceDictionary(string dictionaryName)
        {
            if (!sharedDictionaries.ContainsKey(dictionaryName))
            {
                // Relative component URI: "Styles" loads <assembly>;component/Styles.xaml, and the
                // as-cast gives null if its root is not a ResourceDictionary.
                var dict = Application.LoadComponent(new Uri(
                    ResourceAssemblyName + ";component/" + dictionaryName + ".xaml",
                    UriKind.Relative)) as ResourceDictionary;

                sharedDictionaries[dictionaryName] = dict;
            }

            return sharedDictionaries[dictionaryName];
        }
    }

}
