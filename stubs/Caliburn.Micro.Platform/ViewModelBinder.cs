// Compile/run stand-in for the WPF part of Caliburn.Micro (Caliburn.Micro.Platform), written for this project.
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public static class ViewModelBinder
    {
        /// <summary>
        /// Makes the view model the view's DataContext, then binds each named element of the view
        /// that has an element convention to the view model property of the same name (unless
        /// the element's property is already bound).
        /// </summary>
        public static void Bind(object viewModel, DependencyObject view, object context)
        {
            if (view is FrameworkElement element)
                element.DataContext = viewModel;
            else if (view is FrameworkContentElement contentElement)
                contentElement.DataContext = viewModel;

            if (viewModel == null)
                return;

            foreach (var property in viewModel.GetType().GetProperties())
            {
                if (property.GetIndexParameters().Length != 0)
                    continue;

                var named = FindName(view, property.Name) as DependencyObject;
                if (named == null)
                    continue;

                var convention = ConventionManager.GetElementConvention(named.GetType());
                if (convention == null || BindingOperations.IsDataBound(named, convention.BindableProperty))
                    continue;

                var binding = new Binding(property.Name)
                {
                    Source = viewModel,
                    Mode = property.GetSetMethod() != null ? BindingMode.TwoWay : BindingMode.OneWay,
                };
                BindingOperations.SetBinding(named, convention.BindableProperty, binding);
            }
        }

        private static object FindName(DependencyObject view, string name)
        {
            if (view is FrameworkElement element)
                return element.FindName(name);
            if (view is FrameworkContentElement contentElement)
                return contentElement.FindName(name);
            return null;
        }
    }
}
