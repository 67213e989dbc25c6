/*
 * Registers each public, concrete view class in this assembly under the single view interface it
 * implements, so the injection container can create it. The work runs in the static constructor,
 * which runs once, on first use of the type.
 */
using System;
using System.Linq;
using System.Reflection;
using Fennotor.Timereg.Injection;

namespace Fennotor.Timereg.UI
{
    public static class ServiceRegistrator
    {
        private static readonly Assembly ThisAssembly;

        static ServiceRegistrator()
        {
            // Must be assigned before RegisterViews runs, because the query reads it.
            ThisAssembly = Assembly.GetExecutingAssembly();

            RegisterViews();
        }

        /// <summary>
        /// Has no body; calling it runs the static constructor if it has not run yet, and that
        /// constructor does the registration.
        /// </summary>
        public static void Initialize() { }

        private static void RegisterViews()
        {
            // viewInterfaces drops IView itself and keeps only interfaces derived from it.
            // Single() throws if a class has none or several: a view implementing only IView fails
            // here.
            var registrations = from type in ThisAssembly.GetExportedTypes()
                                let viewInterfaces = type.GetInterfaces().Where(iface => iface != typeof(IView)).Where(iface => typeof(IView).IsAssignableFrom(iface))
                                where type.IsClass && !type.IsAbstract
                                where typeof(IView).IsAssignableFrom(type)
                                // The assembly holds other folders' views too; only this library's are registered here.
                                where type.Namespace.StartsWith("Fennotor.Timereg.UI")
                                select new ServiceRegistrationInfo(viewInterfaces.Single(), type, ServiceRegistrationLifetime.PerCallRequest);

            foreach (var info in registrations)
            {
                ServiceImplementations.Register(info);
            }
        }
    }
}
