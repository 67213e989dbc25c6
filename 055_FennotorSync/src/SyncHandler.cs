/*
 * Base class for sync handlers built as a template method: Sync calls the overridable DoSync,
 * which throws NotSupportedException unless a subclass overrides it. Subclasses report work
 * through OnProgress and OnMessage, which raise the Progress and Message events only when a
 * subscriber is attached.
 */
using System;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Sync
{
    public abstract class SyncHandler : ISyncHandler, IDisposable
    {
        public virtual string Name { get; set; }

        public virtual string DisplayName { get; set; }

        public virtual string Description { get; set; }

        /// <summary>
        /// Throws on every read unless a subclass overrides it with its own type code.
        /// </summary>
        public virtual int Type { get { throw new NotSupportedException(); } }

        public virtual ISyncManager SyncManager { get; protected set; }

        public event EventHandler<SyncProgressEventArgs> Progress;

        public event EventHandler<SyncMessageEventArgs> Message;

        public SyncHandler(ISyncManager syncManager)
        {
            this.SyncManager = syncManager;
        }

        protected virtual void OnProgress(SyncProgressEventArgs eventArgs)
        {
            if (Progress == null)
                return;

            this.Progress(this, eventArgs);
        }

        /// <summary>
        /// Wraps the text in SyncMessageEventArgs, which also stamps the process user and domain.
        /// </summary>
        protected virtual void OnMessage(string message)
        {
            if (Message == null)
                return;

            this.Message(this, new SyncMessageEventArgs(message));
        }

        protected virtual SyncRegisterResult DoSync(SyncRegisterArgs args)
        {
            throw new NotSupportedException();
        }

        public SyncRegisterResult Sync(SyncRegisterArgs args)
        {
            SyncRegisterResult res = this.DoSync(args);

            return res;
        }

        void IDisposable.Dispose()
        {
        }

    }
}
