/*
 * Lets code outside the container resolve services by runtime Type. Bootstrapper stores one
 * instance in Injection.Injection.InstanceResolver.
 */
using Fennotor.Timereg.Injection;
using SimpleInjector;
using System;

namespace Fennotor.Timereg.Main.CoreServices
{
    class InstanceResolver : IInstanceResolver
    {
        private readonly Container container;

        public InstanceResolver(Container container)
        {
            this.container = container;
        }

        public object GetInstance(Type type)
        {
            // SimpleInjector throws an ActivationException for a type it cannot resolve.
            return container.GetInstance(type);
        }
    }
}
