/*
 * Fallback IViewFactory<T> for view types without their own factory. Each CreateView resolves T
 * from the container, and ErrorHandler uses it for error views.
 */
using Fennotor.Timereg.Main;
using Fennotor.Timereg.UI;
using SimpleInjector;

namespace Fennotor.Timereg.Main.Factories
{
    class ViewFactory<T> : IViewFactory<T>
        where T : class, IView
    {
        private readonly Container container;

        public ViewFactory(Container container)
        {
            this.container = container;
        }

        public T CreateView()
        {
            return container.GetInstance<T>();
        }
    }
}
