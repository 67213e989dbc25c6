/*
 * Callback contract the service invokes on a subscribed client to push state, status, progress and
 * text messages; every call is one-way, so the service does not wait for the client.
 */
using System;
using System.ServiceModel;

namespace Fennotor.Sync
{
    //Event callback interface - client side
    [ServiceContract]
    public interface IFennotorSyncEvents
    {
        [OperationContract(IsOneWay = true)]
        void StateChanged(SyncStateInfo stateInfo);

        [OperationContract(IsOneWay = true)]
        void StatusChanged(SyncStatusChange statusChange);

        [OperationContract(IsOneWay = true)]
        void Progress(SyncProgress progress);

        [OperationContract(IsOneWay = true)]
        void Message(String message);
    }
}
