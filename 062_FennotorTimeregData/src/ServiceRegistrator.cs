using Fennotor.Timereg.Data.NameSources;
using Fennotor.Timereg.Injection;
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
namespace Fennotor.Timereg.Data
{
    /// <summary>
    /// All registration runs once, in the static constructor, on first use of this class. An
    /// exception thrown there leaves the class unusable for the rest of the process.
    /// </summary>
    public static class ServiceRegistrator
    {
        private static readonly Assembly ThisAssembly;

        static ServiceRegistrator()
        {
            ThisAssembly = Assembly.GetExecutingAssembly();

            RegisterNameSources();
            RegisterFactories();
        }
        /// <summary>
        /// Empty. Calling it is what makes the static constructor run, and so the registration.
        /// </summary>
        public static void Initialize()
        {

        }
        private static void RegisterNameSources()
        {
            // Find alle interface som assignable til INameSource, eks: IWorkActivityTypeNameSource
            var interfaces = ThisAssembly.GetExportedTypes()
                                         .Where(type => type.IsInterface)
                                         .Where(type => typeof(INameSource).IsAssignableFrom(type) && type != typeof(INameSource));

            // Only public types are scanned, and interfaces with no implementation are skipped.
            // Single() throws if two concrete classes implement the same interface, so any extra
            // class needs NoAutoRegistrationAttribute.
            var serviceRegInfos = interfaces
                // Hent alle klasser som er assignable til det interfacet i denne assemblien, eks: DbWorkActivtyTypeNameSource.
                .Select(iface => new
                {
                    iface,
                    implementations = ThisAssembly.GetExportedTypes()
                        .Where(c => c.IsClass && !c.IsAbstract)                             // Skal være concrete klasse
                        .Where(c => iface.IsAssignableFrom(c))                              // Skal være assignable til interface
                        .Where(c => !c.GetCustomAttributes(typeof(NoAutoRegistrationAttribute), false).Any())    // Skal ikke ha attribute som sier do not auto register
                })
                .Where(c => c.implementations.Any())                                        // Hvis ikke det finnes noen, ignorer
                .Select(c => new ServiceRegistrationInfo(c.iface, c.implementations.Single()));   // Lag service registration info

            foreach (var serviceRegistrationInfo in serviceRegInfos)
            {
                ServiceImplementations.Register(serviceRegistrationInfo);
            }
        }
        private static void RegisterFactories()
        {
            ServiceImplementations.Register(new ServiceRegistrationInfo(typeof(IDimensionNameSourceFactory), typeof(DimensionNameSourceFactory)));
        }

    }
}
