/*
 * Runs a server-side sync service in which a client opens a session, loads the server's Latte and
 * Sync models, compares and exchanges items one item kind at a time, and then commits or cancels
 * the run. The calls must come in order: CreateSyncSession stores an empty SyncSessionData under a
 * new GUID, and InitSyncSession fills in the models. Next, InitSyncRun picks the partner.
 * CompareSyncItems and the Get/Set item calls then move data for each kind, and ExitSyncRun
 * applies and commits the changes. DeleteSyncSession drops the session. All session state sits in
 * the static sessionDataMap, so any service instance can serve any call that carries a valid
 * session id. Each public method logs its entry and inputs, looks up and checks the session, logs
 * any exception with the same transaction id, and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Diagnostics;
using FenteNor.Sync.Model;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using LatteItemKind = FenteNor.Latte.Model.LatteItemKind;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Logging;
using FenteNor.Sync.Service;
using System.Reflection;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Util;
using FenteNor.Sync.Model.Serialize;

namespace FenteNor.Sync.Service
{
    /// <summary>
    /// Instances hold no fields of their own. Every call finds its session in the static
    /// sessionDataMap by id, so the object that serves one call need not be the one that created
    /// the session.
    /// </summary>
    public class WelraLinService : IWelraLinService
    {
        #region Properties

        /// <summary>
        /// Read only by InitSyncSession. If it names an existing directory, the Latte model is
        /// loaded from there. Otherwise, including when it is null or empty, the model is created
        /// with a null argument. Setting it later does not affect sessions already initialized.
        /// </summary>
        public static string DataFolderFullName
        { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised at the very start of InitSyncRun, before the session id is checked, so it fires
        /// even when that call then faults.
        /// </summary>
        public static event EventHandler SyncRunStarted;
        /// <summary>
        /// Raised only when DeleteSyncSession finishes without an exception. ExitSyncRun never
        /// raises it, so listeners see a stop only when the whole session is deleted.
        /// </summary>
        public static event EventHandler SyncRunStopped;

        #endregion

        #region Fields

        #endregion

        #region Implement IWelraLinService members

        #region Sync Runs

        /// <summary>
        /// The first call of a session. The client's version numbers and flags are only logged and
        /// never checked, and serverSupportsClientVersion is always true. The stored session has no
        /// Latte or Sync model yet, so every later call that checks them faults as uninitialized
        /// until InitSyncSession succeeds.
        /// </summary>
        public SyncSessionInfo CreateSyncSession(int clientMajorVersionNumber, int clientMinorVersionNumber, int clientBuildNumber, int clientProductCode, int clientFlags, int clientSupportedFlags)
        {
            // The transaction id returned here is passed to WriteLeave and to Log.Write in the
            // catch blocks, which ties the entry, error and exit records of one call together.
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("clientMajorVersionNumber", clientMajorVersionNumber, true);
            Log.WriteInput("clientMinorVersionNumber", clientMinorVersionNumber);
            Log.WriteInput("clientBuildNumber", clientBuildNumber);
            Log.WriteInput("clientProductCode", clientProductCode);
            Log.WriteInput("clientFlags", clientFlags);
            Log.WriteInput("clientSupportedFlags", clientSupportedFlags, false, true);

            // Get server product version
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            // The version is read from the file version resource of the assembly on disk that
            // holds this code, not from the client.
            String assemblyFullName = currentAssembly.Location;
            FileVersionInfo assemblyFileVersionInfo = FileVersionInfo.GetVersionInfo(assemblyFullName);

            // Create session info object
            SyncSessionInfo syncSessionInfo = new SyncSessionInfo();
            syncSessionInfo.syncSessionId = Guid.NewGuid().ToString();
            syncSessionInfo.serverMajorVersionNumber = assemblyFileVersionInfo.ProductMajorPart;
            syncSessionInfo.serverMinorVersionNumber = assemblyFileVersionInfo.ProductMinorPart;
            syncSessionInfo.serverBuildNumber = assemblyFileVersionInfo.ProductBuildPart;
            // The product code is fixed and does not depend on the client's product code.
            syncSessionInfo.serverProductCode = (int)TipProductCode.FenteNorSyncForWindows;
            syncSessionInfo.serverSupportsClientVersion = true;
            // The server reports no flags and supports none, whatever clientFlags and
            // clientSupportedFlags contain.
            syncSessionInfo.serverFlags = 0;
            syncSessionInfo.serverSupportedFlags = 0;

            Log.Write(LogImportance.Normal, "Gathering information to the client.");
            Log.Write(LogImportance.Normal, "syncSessionId = " + syncSessionInfo.syncSessionId);
            Log.Write(LogImportance.Normal, "serverMajorVersionNumber = " + syncSessionInfo.serverMajorVersionNumber);
            Log.Write(LogImportance.Normal, "serverMinorVersionNumber = " + syncSessionInfo.serverMinorVersionNumber);
            Log.Write(LogImportance.Normal, "serverBuildNumber = " + syncSessionInfo.serverBuildNumber);
            Log.Write(LogImportance.Normal, "serverProductCode = " + syncSessionInfo.serverProductCode);
            Log.Write(LogImportance.Normal, "serverSupportsClientVersion = " + syncSessionInfo.serverSupportsClientVersion);
            Log.Write(LogImportance.Normal, "serverFlags = " + syncSessionInfo.serverFlags);
            Log.Write(LogImportance.Normal, "serverSupportedFlags = " + syncSessionInfo.serverSupportedFlags);

            // Create session data object and add to 'map'
            SyncSessionData syncSessionData = new SyncSessionData();
            // Only ServiceInfo is set here. LatteModel, SyncModel, BackupManager and PartnerId
            // stay unset until InitSyncSession and InitSyncRun fill them.
            syncSessionData.ServiceInfo = syncSessionInfo;
            // The key is a freshly formatted GUID, so it is never empty, and SetSessionData always
            // stores it rather than skipping it.
            this.SetSessionData(syncSessionInfo.syncSessionId, syncSessionData);

            // Return session info object
            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);
            return syncSessionInfo;
        }

        /// <summary>
        /// Loads the Latte model and the Sync model into an existing session. It must follow
        /// CreateSyncSession and come before any run. A second call replaces both models with newly
        /// created ones.
        /// </summary>
        public void InitSyncSession(string syncSessionId)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true, true);

            try
            {
                // Returns null for a null, empty or unknown id, and all three cases produce the
                // same InvalidSyncSessionId fault.
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                // The Latte model is created first so that its user preferences can be checked
                // before the Sync model and backup manager are built.
                Log.Write(LogImportance.Normal, "Loading Latte model and Sync model.");

                // Init Latte model for server
                if (System.IO.Directory.Exists(DataFolderFullName) == true)
                {
                    Log.Write(LogImportance.Normal, "Using data folder '" + WelraLinService.DataFolderFullName + "'.");
                    syncSessionData.LatteModel = LatteModelWinXml.Create(WelraLinService.DataFolderFullName, true, null);

                }
                else
                {
                    syncSessionData.LatteModel = LatteModelWinXml.Create(null);
                }

                // Unsupported product codes
                IUserPreferences userPreferences = syncSessionData.LatteModel.UserPreferences;

                // LatteModel has already been stored on the session when this fault is thrown, but
                // SyncModel has not. Later calls on this session therefore still fail the null
                // check on SyncModel and fault as uninitialized.
                if (userPreferences != null && userPreferences.ProductCode == TipProductCode.TipAppWinFE)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.TipAppWinFENotSupported,
                        new FaultCode(WelraLinServiceFaultCodes.TipAppWinFENotSupported));
                }

                // Encapsulate the latte file(s)
                syncSessionData.LatteModel.AutoLockItems = true;
                // Validation is switched off for the whole session, so the writes made during
                // ExitSyncRun are not validated by the model.
                syncSessionData.LatteModel.ValidationMode = ValidationMode.Off;
                
                // Init Sync model for server
                syncSessionData.SyncModel = SyncServerModelWinXml.Create();
                // The backup manager is rooted in the Sync model's folder, so the Sync model has
                // to be created first. Its third argument, 100, is passed as given.
                syncSessionData.BackupManager = new FileBackupManager(syncSessionData.SyncModel.FolderFullName, new PlatformProvider(), 100);
            }

            catch (Exception ex)
            {
                // Logs the exception with this call's transaction id and rethrows it, so a
                // FaultException reaches the client with its fault code. WriteLeave is skipped on
                // this path.
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);
        }

        /// <summary>
        /// Ends a session. It releases any locks still held by its Latte model and removes the
        /// session from the map, after which every call with this id faults as invalid. It works on
        /// a session that was never initialized, because UnlockItems does nothing when LatteModel
        /// is null.
        /// </summary>
        public void DeleteSyncSession(String syncSessionId)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true, true);

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                Log.Write(LogImportance.Normal, "Clearing any pending locks.");
                // Unlocking has to happen before the entry is removed, because afterwards the
                // session's Latte model can no longer be reached through the map.
                UnlockItems(syncSessionData);

                Log.Write(LogImportance.Normal, "Clearing session data.");
                // Passing null makes SetSessionData remove the entry rather than store it.
                SetSessionData(syncSessionId, null);
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            if (SyncRunStopped != null)
            {
                SyncRunStopped(this, new EventArgs());
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);
        }

        /// <summary>
        /// Starts one run for a partner on an initialized session. It resets the per-run item kinds
        /// and client items, then stores the partner's date range and limits on its server partner
        /// data. The partnership must already exist, for example through CreatePartnership.
        /// </summary>
        public void InitSyncRun(String syncSessionId, String partnerId, DateTime fromSyncDate, DateTime tillSyncDate, Int32 maxSyncDays, Boolean syncVisibleItemsOnly)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("partnerId", partnerId);
            Log.WriteInput("fromSyncDate", fromSyncDate.ToShortDateString());
            Log.WriteInput("tillSyncDate", tillSyncDate.ToShortDateString());
            Log.WriteInput("maxSyncDays", maxSyncDays);
            Log.WriteInput("syncVisibleItemsOnly", syncVisibleItemsOnly, false, true);

            if (SyncRunStarted != null)
            {
                SyncRunStarted(this, new EventArgs());
            }

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                // A session that exists but whose InitSyncSession failed or never ran lacks one or
                // both models and faults here.
                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                // Clearing these stops item kinds and client items left over from an earlier run
                // in the same session from being applied again by ExitSyncRun.
                syncSessionData.SupportedItemKinds.Clear();
                syncSessionData.ClientTransportItems.Clear();

                // Create partner data and set properties
                ISyncServerPartnerData serverPartnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(partnerId);

                if (serverPartnerData != null)
                {
                    // The session remembers the partner, and the later calls of the run look up
                    // the server partner data through this id.
                    syncSessionData.PartnerId = partnerId;
                    serverPartnerData.MaxSyncDays = maxSyncDays;
                    serverPartnerData.SyncVisibleItemsOnly = syncVisibleItemsOnly;
                    // Only the date part is kept, so a value at 14:30 becomes midnight of the same
                    // day. The DateTimeKind of the input is not kept.
                    serverPartnerData.FromSyncDate = new DateTime(fromSyncDate.Year, fromSyncDate.Month, fromSyncDate.Day);
                    serverPartnerData.TillSyncDate = new DateTime(tillSyncDate.Year, tillSyncDate.Month, tillSyncDate.Day);
                }

                else
                {
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidPartnerId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidPartnerId));
                }
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);
        }

        /// <summary>
        /// Called once for each item kind in a run. It records the kind for ExitSyncRun and
        /// refreshes the server partner data for that kind from the Latte model. It then merges the
        /// client's items into the client partner data and sets sync action kinds on both sides.
        /// The returned value comes from UpdateSyncItemsSyncActionKind whenever the call succeeds.
        /// </summary>
        public UpdateSyncActionKindResult CompareSyncItems(String syncSessionId, SyncMode syncMode, TransportItem[] transportSyncItems, LatteItemKind latteItemKind)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("syncMode", syncMode.ToString());
            Log.WriteInput("transportSyncItemCount", transportSyncItems.Length);
            Log.WriteInput("latteItemKind", latteItemKind.ToString(), false, true);

            UpdateSyncActionKindResult updateSyncActionKindResult = UpdateSyncActionKindResult.NoSyncActionKindUpdated;

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                // Store supported item kinds and compare sync items
                syncSessionData.SupportedItemKinds.Add(latteItemKind);
                // The server side for this kind is rebuilt from the current Latte model before the
                // comparison, so server items reflect the data as loaded.
                syncSessionData.SyncModel.UpdateServerPartnerData(syncSessionData.PartnerId, syncSessionData.LatteModel, latteItemKind);
                // SyncMode is overwritten on each call, so the mode of the most recent comparison
                // is the one stored on the session.
                syncSessionData.SyncMode = syncMode;

                // Called here with true, unlike the one-argument lookup in InitSyncRun. Its result
                // is used without a null check.
                ISyncPartnerData serverPartnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(syncSessionData.PartnerId, true);
                ISyncPartnerData clientPartnerData = syncSessionData.SyncModel.ClientPartnerData;

                // Client partner data is created on the first comparison of a run and cleared by
                // ExitSyncRun, so it lasts for a single run and collects the items of every kind
                // compared in it.
                if (clientPartnerData == null)
                {
                    Log.Write(LogImportance.Normal, "Creating client partner data.");
                    clientPartnerData = syncSessionData.SyncModel.CreateClientPartnerData();
                    syncSessionData.SyncModel.ClientPartnerData = clientPartnerData;
                }

                IListMapModelItem serverSyncItems = serverPartnerData.GetSyncItems(latteItemKind);
                IListMapModelItem clientSyncItems = clientPartnerData.GetSyncItems(latteItemKind);

                // Update the client sync items as the data has is not submitted back from the client
                TransportFactory.ToModelItems(clientSyncItems, transportSyncItems);

                // Mark items as deleted, created, changed
                updateSyncActionKindResult = syncSessionData.SyncModel.UpdateSyncItemsSyncActionKind(
                    latteItemKind,
                    syncSessionData.SyncMode,
                    serverSyncItems,
                    clientSyncItems,
                    serverPartnerData,
                    clientPartnerData);

                // The comparison result is discarded when any item could not be locked. Items that
                // were locked stay locked until ExitSyncRun or DeleteSyncSession releases them.
                if (syncSessionData.LatteModel.LockFailedItems.Count > 0)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.LockFailed,
                        new FaultCode(WelraLinServiceFaultCodes.LockFailed));
                }
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.WriteOutput(updateSyncActionKindResult.ToString());
            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);

            return updateSyncActionKindResult;
        }

        /// <summary>
        /// Returns the client partner items of one kind after comparison, with the action kinds set
        /// on them. ClientPartnerData exists only between the first CompareSyncItems of a run and
        /// ExitSyncRun, and outside that window this call faults with MissingClientPartnerData.
        /// </summary>
        public TransportItem[] GetComparedClientSyncItems(String syncSessionId, LatteItemKind latteItemKind)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("latteItemKind", latteItemKind.ToString(), false, true);

            TransportItem[] transportResultSyncItems = null;

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                if (syncSessionData.SyncModel.ClientPartnerData == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.MissingClientPartnerData,
                        new FaultCode(WelraLinServiceFaultCodes.MissingClientPartnerData));
                }

                ISyncPartnerData clientPartnerData = syncSessionData.SyncModel.ClientPartnerData;
                IListMapModelItem clientSyncItems = clientPartnerData.GetSyncItems(latteItemKind);

                transportResultSyncItems = TransportFactory.ToTransportItems(clientSyncItems);
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            // A null result is logged as -1, which keeps it apart from an empty array, logged as
            // 0.
            Log.Write(LogImportance.Normal, "Result count = " + ((transportResultSyncItems != null) ? transportResultSyncItems.Length : -1));

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);

            return transportResultSyncItems;
        }

        /// <summary>
        /// Returns the server partner items of one kind. When changedOnly is false, all of them are
        /// returned. When it is true, only those that need a create, modify or delete on the client
        /// are returned.
        /// </summary>
        public TransportItem[] GetComparedServerSyncItems(String syncSessionId, LatteItemKind latteItemKind, Boolean changedOnly)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("latteItemKind", latteItemKind.ToString(), false, true);

            TransportItem[] transportResultSyncItems = null;

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                ISyncPartnerData serverPartnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(syncSessionData.PartnerId, true);
                IListMapModelItem serverSyncItems = serverPartnerData.GetSyncItems(latteItemKind);

                if (changedOnly == true)
                {
                    IList<IModelItem> changedModelItems = new List<IModelItem>();

                    // An item is kept when its own flags hold CreateClient, ModifyClient or
                    // DeleteClient. A group is also kept when one of its direct children holds
                    // such a flag. For example, a group with no client flags of its own but one
                    // child flagged ModifyClient is added, as the group item itself.
                    foreach (ISyncItem syncItem in serverSyncItems)
                    {
                        if (syncItem.SyncActionKind.HasFlag(SyncActionKind.CreateClient) ||
                            syncItem.SyncActionKind.HasFlag(SyncActionKind.ModifyClient) ||
                            syncItem.SyncActionKind.HasFlag(SyncActionKind.DeleteClient) ||
                            (syncItem is ISyncItemGroup && this.HasChildModifySyncActionKind(syncItem as ISyncItemGroup)))
                        {
                            changedModelItems.Add(syncItem);
                        }
                    }

                    transportResultSyncItems = TransportFactory.ToTransportItems(changedModelItems);
                }

                else
                {
                    transportResultSyncItems = TransportFactory.ToTransportItems(serverSyncItems);
                }
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.Write(LogImportance.Normal, "Result count = " + ((transportResultSyncItems != null) ? transportResultSyncItems.Length : -1));

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);

            return transportResultSyncItems;
        }

        /// <summary>
        /// Stores the client's final items of one kind until ExitSyncRun applies them. A second
        /// call for the same kind replaces the earlier array. Items sent for a kind that
        /// CompareSyncItems never recorded are kept but never applied, because ExitSyncRun only
        /// walks SupportedItemKinds.
        /// </summary>
        public void SetClientItems(String syncSessionId, TransportItem[] transportItems, LatteItemKind latteItemKind)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("transportItemCount", transportItems.Length);
            Log.WriteInput("latteItemKind", latteItemKind.ToString(), false, true);

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                // Store client items either with create, modify or delete flags
                syncSessionData.ClientTransportItems[latteItemKind] = transportItems;
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);
        }

        /// <summary>
        /// Builds full transport items from the Latte model for each server sync item flagged
        /// TransferClient. Only the kinds named in the switch are handled. Any other kind matches
        /// no case and returns an empty array. Items whose model lookup yields null are skipped
        /// without error.
        /// </summary>
        public TransportItem[] GetServerItems(String syncSessionId, LatteItemKind latteItemKind)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("latteItemKind", latteItemKind.ToString(), false, true);

            IList<TransportItem> transportResultItems = new List<TransportItem>();

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                ISyncPartnerData serverPartnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(syncSessionData.PartnerId, true);
                IListMapModelItem serverSyncItems = serverPartnerData.GetSyncItems(latteItemKind);
                TransportItem transportResultItem = null;

                // Category kinds share one path through the category dictionary, while activity
                // days and side pane tabs each have their own lookup.
                switch (latteItemKind)
                {
                    case LatteItemKind.Color:
                    case LatteItemKind.IconData:
                    case LatteItemKind.Currency:
                    case LatteItemKind.Folder:
                    case LatteItemKind.Location:
                    case LatteItemKind.Smiley:
                        {
                            ICategoryDictionary categoryDictionary = syncSessionData.LatteModel.CategoryDictionary;
                            IListMapModelItem categories = categoryDictionary.GetCategories(latteItemKind);

                            foreach (ISyncItem syncItem in serverSyncItems)
                            {
                                if (syncItem.SyncActionKind.HasFlag(SyncActionKind.TransferClient))
                                {
                                    // Categories are found by the sync item's id. The as-cast
                                    // yields null for a missing entry or for an entry that is not
                                    // an ICategory, and such an item is left out.
                                    ICategory category = categories[syncItem.Id] as ICategory;

                                    if (category != null)
                                    {
                                        Log.Write(LogImportance.Low, "Adding item '" + syncItem.Id + "'");
                                        transportResultItem = TransportFactory.ToTransportItem(category);
                                        transportResultItems.Add(transportResultItem);
                                    }
                                }
                            }
                        }
                        break;

                    case LatteItemKind.ActivityDay:
                        {
                            IActivityDays activityDays = syncSessionData.LatteModel.ActivityDays;

                            // The foreach casts each element to ISyncItemGroup, so every server
                            // sync item of this kind must implement that interface.
                            foreach (ISyncItemGroup syncItemGroup in serverSyncItems)
                            {
                                if (syncItemGroup.SyncActionKind.HasFlag(SyncActionKind.TransferClient))
                                {
                                    string id = syncItemGroup.Id;
                                    // Looked up by the group's id with false as the second
                                    // argument. A null result leaves the day out of the result.
                                    IActivityDay activityDay = activityDays.CreateOrGetActivityDay(id, false);

                                    if (activityDay != null)
                                    {
                                        Log.Write(LogImportance.Low, "Adding item group '" + syncItemGroup.Id + "'");
                                        transportResultItem = TransportFactory.ToTransportItem(activityDay);
                                        transportResultItems.Add(transportResultItem);
                                    }
                                }
                            }
                        }
                        break;

                    case LatteItemKind.DayViewSidePane:

                        // When the model has no side pane descriptor, no tabs are returned for
                        // this kind, even when sync items are flagged.
                        IDayViewSidePaneDescriptor person = syncSessionData.LatteModel.DayViewSidePaneDescriptor;

                        if (person != null)
                        {
                            foreach (ISyncItemGroup syncItemGroup in serverSyncItems)
                            {
                                if (syncItemGroup.SyncActionKind.HasFlag(SyncActionKind.TransferClient))
                                {
                                    string tabId = syncItemGroup.Id;
                                    // Tabs are found by the sync group's id, and a null tab is
                                    // skipped.
                                    IDayViewSidePaneTabDescriptor tabDescriptor = person.SidePaneTabDescriptors[tabId];

                                    if (tabDescriptor != null)
                                    {
                                        Log.Write(LogImportance.Low, "Adding item group '" + syncItemGroup.Id + "'");
                                        transportResultItem = TransportFactory.ToTransportItem(tabDescriptor);
                                        transportResultItems.Add(transportResultItem);
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.Write(LogImportance.Normal, "Result count = " + ((transportResultItems != null) ? transportResultItems.Count : -1));

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);

            // The list is copied into an array because the service contract returns arrays.
            return transportResultItems.ToArray();
        }

        /// <summary>
        /// Closes a run. When cancel is false, it applies the stored client items of each recorded
        /// kind to the Latte model, backs up the locked items, and commits the Sync model and then
        /// the Latte model. Whether cancelled or not, it then turns auto-locking off, releases all
        /// locks, and clears the client partner data.
        /// </summary>
        public void ExitSyncRun(String syncSessionId, Boolean cancel)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("cancel", cancel, false, true);

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                // If anything in this block throws, the unlocking below is skipped, and the locks
                // stay in place until DeleteSyncSession releases them.
                if (!cancel)
                {
                    // Create/modify/delete all client items in server partner data (per latte item kind)
                    foreach (LatteItemKind latteItemKind in syncSessionData.SupportedItemKinds)
                    {
                        TransportItem[] transportItems = null;
                        // TryGetValue leaves transportItems null for a kind that was compared but
                        // never sent through SetClientItems, and that null is passed on to
                        // UpdateLatteModel.
                        syncSessionData.ClientTransportItems.TryGetValue(latteItemKind, out transportItems);

                        // Perform model update
                        ISyncPartnerData serverParnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(syncSessionData.PartnerId, true);
                        // Each recorded kind is applied separately, in the order CompareSyncItems
                        // recorded it.
                        SyncPartnerData.UpdateLatteModel(syncSessionData.LatteModel, serverParnerData, transportItems, latteItemKind);
                    }

                    Log.Write(LogImportance.Normal, "Creating backup before updating data.");
                    // The backup is taken after the in-memory updates but before either Commit
                    // writes anything, and it covers exactly the items the model holds locked.
                    syncSessionData.BackupManager.MakeBackup(syncSessionData.LatteModel.LockedItems);

                    Log.Write(LogImportance.Normal, "Updating data.");
                    syncSessionData.SyncModel.Commit();
                    syncSessionData.LatteModel.Commit();
                }

                Log.Write(LogImportance.Normal, "Clearing any pending locks.");
                // Auto-locking stays off for the rest of the session unless InitSyncSession runs
                // again.
                syncSessionData.LatteModel.AutoLockItems = false;
                this.UnlockItems(syncSessionData);
                // Clearing this means the next run's first CompareSyncItems creates fresh client
                // partner data, and GetComparedClientSyncItems faults until then.
                syncSessionData.SyncModel.ClientPartnerData = null;
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);
        }

        #endregion

        #region Partnerships

        /// <summary>
        /// Only looks the partner up. Nothing is created or committed, and the session's PartnerId
        /// is left unchanged.
        /// </summary>
        public Boolean HasPartnership(String syncSessionId, String partnerId)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("partnerId", partnerId, false, true);

            Boolean hasPartnership = false;

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                ISyncPartnerData serverPartnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(partnerId);

                hasPartnership = (serverPartnerData != null);
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.WriteOutput(hasPartnership);

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);

            return hasPartnership;
        }

        /// <summary>
        /// Creates a fresh partnership for partnerId. Any existing partner data for that id is
        /// removed and committed first, then new data is created and committed, and the session's
        /// PartnerId is set to partnerId.
        /// </summary>
        public void CreatePartnership(String syncSessionId, String partnerId)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("partnerId", partnerId, false, true);

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                // Check for already existing partner data
                ISyncServerPartnerData serverPartnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(partnerId);

                if (serverPartnerData != null)
                {
                    Log.Write(LogImportance.High, "Deleting already existing server partner data.");

                    // Delete existing
                    syncSessionData.SyncModel.RemoveServerPartnerData(serverPartnerData);
                    // The removal is committed on its own, so it stays in place even if creating
                    // or committing the new data then fails.
                    syncSessionData.SyncModel.Commit();
                    serverPartnerData = null;
                }

                // Create
                serverPartnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(partnerId, true);
                syncSessionData.SyncModel.Commit();

                syncSessionData.PartnerId = partnerId;
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);
        }

        /// <summary>
        /// Removes an existing partnership and commits the removal. It faults with InvalidPartnerId
        /// when none exists. The session's PartnerId is cleared even when it held a different id
        /// than partnerId.
        /// </summary>
        public void DeletePartnership(String syncSessionId, String partnerId)
        {
            Int32 transactionId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("syncSessionId", syncSessionId, true);
            Log.WriteInput("partnerId", partnerId, false, true);

            try
            {
                SyncSessionData syncSessionData = GetSessionData(syncSessionId);

                if (syncSessionData == null)
                {
                    // Session ID is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidSyncSessionId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidSyncSessionId));
                }

                if (syncSessionData.LatteModel == null || syncSessionData.SyncModel == null)
                {
                    throw new FaultException(
                        TipServiceFaultMessages.UninitializedSyncSession,
                        new FaultCode(WelraLinServiceFaultCodes.UninitializedSyncSession));
                }

                // Check for already existing partner data
                ISyncServerPartnerData serverPartnerData = syncSessionData.SyncModel.CreateOrGetServerPartnerData(partnerId);

                if (serverPartnerData == null)
                {
                    // partnerId is invalid
                    throw new FaultException(
                        TipServiceFaultMessages.InvalidPartnerId,
                        new FaultCode(WelraLinServiceFaultCodes.InvalidPartnerId));
                }

                // Delete existing
                syncSessionData.SyncModel.RemoveServerPartnerData(serverPartnerData);
                syncSessionData.SyncModel.Commit();
                syncSessionData.PartnerId = null;
            }

            catch (Exception ex)
            {
                Log.Write(ex, transactionId, true);
                throw ex;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), transactionId);
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// A null or empty id skips the lookup, so null comes back for a missing, empty or unknown
        /// id alike.
        /// </summary>
        private SyncSessionData GetSessionData(String syncSessionId)
        {
            SyncSessionData sessionData = null;

            if (!String.IsNullOrEmpty(syncSessionId))
            {
                WelraLinService.sessionDataMap.TryGetValue(syncSessionId, out sessionData);
            }

            return sessionData;
        }

        /// <summary>
        /// Stores the session data, or removes the entry when sessionData is null. An empty or null
        /// id is ignored, and removing an id that is not present does nothing.
        /// </summary>
        private void SetSessionData(String syncSessionId, SyncSessionData sessionData)
        {
            if (!String.IsNullOrEmpty(syncSessionId))
            {
                if (sessionData != null)
                {
                    WelraLinService.sessionDataMap[syncSessionId] = sessionData;
                }

                else
                {
                    WelraLinService.sessionDataMap.Remove(syncSessionId);
                }
            }
        }

        /// <summary>
        /// Releases every item the session's Latte model holds locked, and does nothing when the
        /// session or its model is null. The locked items are copied into a separate list first, so
        /// clearing Locked cannot change the collection the loop walks, even if LockedItems follows
        /// each item's Locked state.
        /// </summary>
        private void UnlockItems(SyncSessionData sessionData)
        {
            if (sessionData != null && sessionData.LatteModel != null)
            {
                IList<IModelItem> lockedModelItemsCopy = new List<IModelItem>();

                foreach (IModelItem modelItem in sessionData.LatteModel.LockedItems)
                {
                    lockedModelItemsCopy.Add(modelItem);
                }

                foreach (IModelItem modelItem in lockedModelItemsCopy)
                {
                    modelItem.Locked = false;
                }
            }
        }

        /// <summary>
        /// Returns true when any direct child of the group holds CreateClient, ModifyClient or
        /// DeleteClient, and stops at the first such child. Grandchildren are not checked. A null
        /// group, or a group with no children, gives false.
        /// </summary>
        private Boolean HasChildModifySyncActionKind(ISyncItemGroup syncItemGroup)
        {
            Boolean hasChildSyncActionKind = false;

            if (syncItemGroup != null)
            {
                foreach (ISyncItem syncItem in syncItemGroup.SyncItems)
                {
                    if (syncItem.SyncActionKind.HasFlag(SyncActionKind.CreateClient) ||
                        syncItem.SyncActionKind.HasFlag(SyncActionKind.ModifyClient) ||
                        syncItem.SyncActionKind.HasFlag(SyncActionKind.DeleteClient))
                    {
                        hasChildSyncActionKind = true;
                        break;
                    }
                }
            }

            return hasChildSyncActionKind;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Shared by all service instances for the life of the process and keyed by session id.
        /// Entries are added by CreateSyncSession and removed only by DeleteSyncSession, so a
        /// session that is never deleted keeps its models in memory.
        /// </summary>
        private static Dictionary<String, SyncSessionData> sessionDataMap = new Dictionary<String, SyncSessionData>();

        #endregion
    }
}
