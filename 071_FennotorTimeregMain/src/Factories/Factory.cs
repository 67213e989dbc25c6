/*
 * Fallback IFactory<T> for any T without its own factory. Each Create resolves T, so T's own
 * registration decides whether instances are shared.
 */
using Fennotor.Timereg.Main;
using SimpleInjector;

namespace Fennotor.Timereg.Main.Factories
{
    class Factory<T> : IFactory<T>
         where T : class
    {
        private readonly Container container;

        public Factory(Container container)
        {
            this.container = container;
        }

        public T Create()
        {
            return container.GetInstance<T>();
        }
    }
}
