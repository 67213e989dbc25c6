// Compile/run stand-in for the WPF part of Caliburn.Micro (Caliburn.Micro.Platform), written for this project.
// It keeps the element conventions the project adds, for ViewModelBinder to apply.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Caliburn.Micro
{
    public static class ConventionManager
    {
        private static readonly Dictionary<Type, ElementConvention> conventions = new Dictionary<Type, ElementConvention>();

        /// <summary>
        /// Elements of type T named after a view model property get that property bound to
        /// bindableProperty. parameterProperty and eventName are kept with it.
        /// </summary>
        public static void AddElementConvention<T>(DependencyProperty bindableProperty, string parameterProperty, string eventName)
            where T : DependencyObject
        {
            lock (conventions)
                conventions[typeof(T)] = new ElementConvention(bindableProperty, parameterProperty, eventName);
        }

        /// <summary>The convention for the element's type or its nearest base type that has one.</summary>
        internal static ElementConvention GetElementConvention(Type elementType)
        {
            lock (conventions)
            {
                for (var type = elementType; type != null; type = type.BaseType)
                    if (conventions.TryGetValue(type, out var convention))
                        return convention;
            }
            return null;
        }
    }

    internal sealed class ElementConvention
    {
        public ElementConvention(DependencyProperty bindableProperty, string parameterProperty, string eventName)
        {
            BindableProperty = bindableProperty;
            ParameterProperty = parameterProperty;
            EventName = eventName;
        }

        public DependencyProperty BindableProperty { get; }

        public string ParameterProperty { get; }

        public string EventName { get; }
    }
}
