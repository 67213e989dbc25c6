using System;

namespace Fennotor.Timereg.Injection
{
    /// <summary>
    /// Interface for a service resolver.
    /// </summary>
    public interface IInstanceResolver
    {
        /// <summary>
        /// Gets an instance for a certain type.
        /// </summary>
        object GetInstance(Type type);
    }
}
