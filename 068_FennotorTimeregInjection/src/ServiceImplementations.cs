using System.Collections.Generic;

namespace Fennotor.Timereg.Injection
{
    /// <summary>
    /// Utility class for accessing all registered implementations of Injection interfaces.
    /// </summary>
    public static class ServiceImplementations
    {
        /// <summary>
        /// Registrations are kept in insertion order; duplicates for the same interface are not
        /// rejected.
        /// </summary>
        private static readonly List<ServiceRegistrationInfo> serviceRegistrations = new List<ServiceRegistrationInfo>();

        /// <summary>
        /// Gets a list of ServiceRegistrationInfo for all registered services.
        /// </summary>
        public static ServiceRegistrationInfo[] GetRegistrations()
        {
            // Returns a copy, so callers cannot add to or remove from the shared list through the
            // result.
            return serviceRegistrations.ToArray();
        }

        /// <summary>
        /// Registers an service implementation.
        /// </summary>
        public static void Register(ServiceRegistrationInfo registrationInfo)
        {
            // List<T> is not thread-safe; concurrent Register calls need external locking.
            serviceRegistrations.Add(registrationInfo);
        }
    }
}
