/*
 * Declares the WCF control contract a client uses to start, cancel and query a sync, and to stop
 * the service. Sessions are allowed, and events come back through the IFennotorSyncEvents callback
 * on the caller's channel. Start, cancel, stop and subscription calls are one-way, so the caller
 * gets no reply or fault from them; only status, progress and Ping return values.
 */
using System.ServiceModel;

namespace Fennotor.Sync
{
    //Control endpoint
    [ServiceContract(SessionMode = SessionMode.Allowed, CallbackContract = typeof(IFennotorSyncEvents))]
    public interface IFennotorSyncControl
    {
        [OperationContract(IsOneWay = true)]
        void StopTheService();

        [OperationContract(IsOneWay = true)]
        void StartSync(string connectionString, int uniUserId, int clientNo, int clientYear);

        [OperationContract(IsOneWay = true)]
        void CancelSync();

        [OperationContract(IsOneWay = false)]
        SyncStatus GetSyncStatus();

        [OperationContract(IsOneWay = false)]
        SyncProgress GetSyncProgress();

        /// <summary>
        /// Events are delivered through the IFennotorSyncEvents callback contract on the caller's
        /// channel.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SubscribeEvents();

        [OperationContract(IsOneWay = true)]
        void UnsubscribeEvents();

        [OperationContract(IsOneWay = false)]
        string Ping(string data);
    }
}
