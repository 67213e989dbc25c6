using System;

namespace Fennotor.Timereg.Injection
{
    /// <summary>
    /// Serviceregistration lifetime.
    /// </summary>
    public enum ServiceRegistrationLifetime
    {
        /// <summary>
        /// Transient means a new instance on each request.
        /// </summary>
        Transient,
        /// <summary>
        /// Singleton means one instance is created and reused for every request.
        /// </summary>
        Singleton,
        /// <summary>
        /// PerCallRequest means one instance per resolve call, shared within the object graph it builds.
        /// </summary>
        PerCallRequest
    }

    /// <summary>
    /// Information about a service registration.
    /// </summary>
    public class ServiceRegistrationInfo
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ServiceRegistrationInfo(Type iface, Type implementation, ServiceRegistrationLifetime lifetime = ServiceRegistrationLifetime.Transient)
        {
            // Arguments are stored as given, with no null check or check that implementation fits
            // the interface.
            Interface = iface;
            Implementation = implementation;
            Lifetime = lifetime;
        }

        /// <summary>
        /// The type of the interface.
        /// </summary>
        public Type Interface { get; }

        /// <summary>
        /// The type of the implementation.
        /// </summary>
        public Type Implementation { get; }

        /// <summary>
        /// Then lifetime of the implementation.
        /// </summary>
        public ServiceRegistrationLifetime Lifetime { get; }
    }
}
