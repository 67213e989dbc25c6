using System;

namespace Fennotor.Sync
{
    /// <summary>
    /// One handler synchronizes one register type. It must raise Progress and Message during Sync,
    /// and it is disposable.
    /// </summary>
    public interface ISyncHandler : IDisposable
    {
        /// <summary>
        /// Event raised when the progress status of the sync is changed.
        /// </summary>
        event EventHandler<SyncProgressEventArgs> Progress;

        /// <summary>
        /// Event raised when the sync process sends back a (major) status message.
        /// </summary>
        event EventHandler<SyncMessageEventArgs> Message;

        /// <summary>
        /// Name of the handler. Typically for use in code.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Display name of the handler. For use in the interface.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Description of the handler, may be displayed in the interface.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Sync register type that the handler is capable of synchronizing.
        /// </summary>
        int Type { get; }

        /// <summary>
        /// Reference to the sync manager. Can be used to access the Uniconomy connection, etc.
        /// </summary>
        ISyncManager SyncManager { get; }

        /// <summary>
        /// Synchronizes this sync register.
        /// </summary>
        /// <param name="args">Args (containing the last sync time).</param>
        /// <returns>Results (result status, last sync time).</returns>
        SyncRegisterResult Sync(SyncRegisterArgs args);
    }
}
