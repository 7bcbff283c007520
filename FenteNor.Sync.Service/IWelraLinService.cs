using System;
using FenteNor.Latte.Model;
using FenteNor.Sync.Model;
using FenteNor.Sync.Model.Serialize;
using System.ServiceModel;

namespace FenteNor.Sync.Service
{
    /// <summary>
    /// Interface that defines a synchronization service to .TA clients.
    /// </summary>
    [ServiceContract()]
    [ServiceKnownType(typeof(LatteFlagState))]
    [ServiceKnownType(typeof(TipDayOfWeek))]
    [ServiceKnownType(typeof(SyncMode))]
    [ServiceKnownType(typeof(WorkTypeImageSourceType))]
    public interface IWelraLinService
    {
        /// <summary>
        /// Creates a new synchronization session.
        /// </summary>
        [OperationContract()]
        SyncSessionInfo CreateSyncSession(
            int clientMajorVersionNumber,
            int clientMinorVersionNumber, 
            int clientBuildNumber, 
            int clientProductCode,
            int clientFlags,
            int clientSupportedFlags);

        /// <summary>
        /// Prepares a session returned by CreateSyncSession for use. The UninitializedSyncSession
        /// fault message asks whether this was called, so calls that need an initialized session
        /// fail until it has run for that id.
        /// </summary>
        [OperationContract()]
        void InitSyncSession(
            string syncSessionId);

        /// <summary>
        /// Ends the session identified by the id that CreateSyncSession returned. Every operation
        /// of this contract takes that id, and the InvalidSyncSessionId fault message asks whether
        /// CreateSyncSession was called, which points to faults when an unknown id is passed.
        /// </summary>
        [OperationContract()]
        void DeleteSyncSession(
            string syncSessionId);

        /// <summary>
        /// Initializes synchronization with the server with the previously set server settings.
        /// </summary>
        [OperationContract()]
        void InitSyncRun(
            string syncSessionId,
            string partnerId,
            DateTime fromSyncDate,
            DateTime tillSyncDate,
            int maxSyncDays,
            bool syncVisibleItemsOnly);                

        /// <summary>
        /// Sends the client sync infos to the server and compares with server items.
        /// </summary>
        [OperationContract()]
        UpdateSyncActionKindResult CompareSyncItems(
            string syncSessionId,
            SyncMode syncMode,
            TransportItem[] transportSyncItems,
            LatteItemKind latteItemKind);        

        /// <summary>
        /// Gets the compared client sync items.
        /// </summary>
        [OperationContract()]
        TransportItem[] GetComparedClientSyncItems(
            string syncSessionId,
            LatteItemKind latteItemKind);

        /// <summary>
        /// Gets the compared server sync items.
        /// </summary>
        [OperationContract()]
        TransportItem[] GetComparedServerSyncItems(
            string syncSessionId,
            LatteItemKind latteItemKind,
            Boolean changedOnly);

        /// <summary>
        /// Sends client items to server.
        /// </summary>
        [OperationContract()]
        void SetClientItems(
            string syncSessionId,
            TransportItem[] transportItems,
            LatteItemKind latteItemKind);

        /// <summary>
        /// Gets the (compared) synchonization items from the server.
        /// </summary>
        [OperationContract()]
        TransportItem[] GetServerItems(
            string syncSessionId,
            LatteItemKind latteItemKind);

        /// <summary>
        /// Exits the synchronization with the server.
        /// </summary>
        /// <param name="cancel">True to cancel synchronization without anny changes to storage.</param>
        [OperationContract()]
        void ExitSyncRun(
            string syncSessionId,
            Boolean cancel);
        
        /// <summary>
        /// Services whether the specified partner is or was synchronized with the local database or not.
        /// </summary>
        [OperationContract()]
        bool HasPartnership(
            string syncSessionId,
            string partnerId);
        
        /// <summary>
        /// Registers the partner identified by partnerId for the session, the counterpart of
        /// HasPartnership. The service defines an InvalidPartnerId fault for partner ids it does
        /// not accept.
        /// </summary>
        [OperationContract()]
        void CreatePartnership(
            string syncSessionId,
            string partnerId);
    
        /// <summary>
        /// Removes the partnership for partnerId within the given session. As with
        /// CreatePartnership, an invalid partner id maps to the InvalidPartnerId fault code and
        /// message.
        /// </summary>
        [OperationContract()]
        void DeletePartnership(
            string syncSessionId,
            string partnerId);
    }
}
