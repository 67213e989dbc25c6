/*
 * Attached behavior that pushes a binding's value to its source when Return is pressed. The
 * attached value names the dependency property whose binding should be updated: setting it hooks
 * PreviewKeyDown and clearing it unhooks. The key handler reads that property back from the event
 * source, finds its binding expression and calls UpdateSource, doing nothing if any step yields
 * null.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Fennotor.Timereg.Controls
{
    public static class InputBehavior
    {
        public static readonly DependencyProperty UpdateSourceOnEnterProperty =
            DependencyProperty.RegisterAttached("UpdateSourceOnEnter", typeof(DependencyProperty), 
                typeof(InputBehavior),
                new PropertyMetadata(null, UpdateSourceOnEnterPropertyChanged));

        public static void SetUpdateSourceOnEnter(UIElement element, DependencyProperty value)
        {
            element.SetValue(UpdateSourceOnEnterProperty, value);
        }

        public static DependencyProperty GetUpdateSourceOnEnter(UIElement element)
        {
            return element.GetValue(UpdateSourceOnEnterProperty) as DependencyProperty;
        }

        private static void UpdateSourceOnEnterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var uiElement = d as UIElement;
            if (uiElement == null) return;
            // On a change from one property to another, the handler is removed before it is added
            // again, so each element keeps a single handler.
            if (e.OldValue != null)
                uiElement.PreviewKeyDown -= PreviewKeyDownHandler;
            if (e.NewValue != null)
                uiElement.PreviewKeyDown += PreviewKeyDownHandler;
        }

        /// <summary>
        /// Other keys pass through untouched, and the event is not marked handled, so Return still
        /// reaches the control itself.
        /// </summary>
        private static void PreviewKeyDownHandler(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                var uiElement = e.Source as UIElement;
                if (uiElement == null) return;
                var dependencyProperty = uiElement.GetValue(UpdateSourceOnEnterProperty) as DependencyProperty;
                if (dependencyProperty == null) return;

                var bindingExpression = BindingOperations.GetBindingExpression(uiElement, dependencyProperty);
                if (bindingExpression == null) return;

                bindingExpression.UpdateSource();
            }
        }
    }
}
