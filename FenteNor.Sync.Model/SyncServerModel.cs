/*
 * Holds the server side of a sync: settings, setup settings, client partner data and one
 * partner-data entry per partner id. It also decides, for each pair of server and client sync
 * items, what each side must do. Partner data lives in the Properties dictionary keyed by partner
 * id: CreateOrGetServerPartnerData adds or prunes entries, RemoveServerPartnerData marks them for
 * delete, and PartnerIds reads the ids that the partner-data serializer finds in this model's
 * persistence folder. UpdateServerPartnerData refreshes a partner's sync-item lists from a model
 * for the kinds flagged in itemKind. UpdateSyncItemsSyncActionKind resets IsProcessed on both
 * trees, pairs items by Id and creates missing counterparts, then calls the per-pair decision
 * method, which recurses into groups; the result flags of every pair are ORed together.
 */
namespace FenteNor.Sync.Model {
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;
using FenteNor.Cafe;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Latte.Model;
using FenteNor.Sync.Model.Constants;

/// <summary>
/// Model item whose typed properties go through the base class's GetPropertyValue, SetPropertyValue
/// and CreateItem, using ids from SyncServerModelConstants. Partner data entries are instead put
/// into Properties directly, with the partner id as key.
/// </summary>
public class SyncServerModel : AbstractModel, ISyncServerModel
{
    #region Constructors

    /// <summary>
    /// Passes the owning property and item type to the base class; ItemType is used later to look
    /// up property types and the item serializer.
    /// </summary>
    public SyncServerModel(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    { }
    #endregion

    #region Public Methods

    /// <summary>
    /// Persists through the parent property's serializer instead of the base commit.
    /// PreprocessCommit decides whether anything is written, and only when it returns true do
    /// Commit and then PostprocessCommit run, in that order.
    /// </summary>
    public override void Commit()
    {
        //
        // This is a replacement for the standard model serialization.
        //
        var methodId = Log.WriteEnter(MethodBase.GetCurrentMethod());
        try
        {
            var parentProperty = this.ParentProperty;
            // The cast expects the property type's serializer to implement
            // IModelPropertySerializerInternal; if it does not, the next line throws and the catch
            // below handles it.
            var propertyValueSerializer = parentProperty.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
            if (propertyValueSerializer.PreprocessCommit(parentProperty))
            {
                propertyValueSerializer.Commit(parentProperty);
                propertyValueSerializer.PostprocessCommit(parentProperty);
            }
        }
        catch (Exception ex)
        {
            // Any failure is logged with this call's method id and thrown again, so WriteLeave is
            // reached only when the commit finishes without error.
            Log.Write(ex, methodId, false);
            throw ex;
        }
        Log.WriteLeave(MethodBase.GetCurrentMethod(), methodId);
    }

    #endregion

    #region ISyncServerModel Members

    /// <summary>
    /// Typed view of the settings property; the getter yields null if the stored value is missing
    /// or is not an ISyncServerSettings.
    /// </summary>
    public ISyncServerSettings Settings
    {
        get { return GetPropertyValue(SyncServerModelConstants.IdSettings) as ISyncServerSettings; }
        set { SetPropertyValue(SyncServerModelConstants.IdSettings, value, false); }
    }
    /// <summary>
    /// Asks the base class to create an item for the settings property and returns it cast, or null
    /// if the created item does not implement ISyncServerSettings.
    /// </summary>
    public ISyncServerSettings CreateSettings()
    {
        return CreateItem(SyncServerModelConstants.IdSettings) as ISyncServerSettings;
    }

    /// <summary>
    /// Same get, set and create pattern as Settings, for the setup settings property id.
    /// </summary>
    public ISyncServerSetupSettings SetupSettings
    {
        get { return GetPropertyValue(SyncServerModelConstants.IdSetupSettings) as ISyncServerSetupSettings; }
        set { SetPropertyValue(SyncServerModelConstants.IdSetupSettings, value, false); }
    }
    public ISyncServerSetupSettings CreateSetupSettings()
    {
        return CreateItem(SyncServerModelConstants.IdSetupSettings) as ISyncServerSetupSettings;
    }


    /// <summary>
    /// Returns the partner data stored under partnerId, creating the property slot on demand and,
    /// when createIfNull is true, the data item as well. A null or empty id, or a slot marked for
    /// delete, gives null. When the slot has no value and createIfNull is false, the slot is
    /// removed again. For example, looking up an unknown id with createIfNull false adds a slot,
    /// finds no value, removes it and returns null.
    /// </summary>
    public ISyncServerPartnerData CreateOrGetServerPartnerData(string partnerId, bool createIfNull = false)
    {
        ISyncServerPartnerData syncPartnerData = null;
        IModelPropertyInternal listMapProperty = null;

        if (!String.IsNullOrEmpty(partnerId))
        {
            if (!Properties.TryGetValue(partnerId, out listMapProperty))
            {
                // The new slot is built from the ServerPartnerData property type, but its Id is
                // set to the partner id and it is stored under that id, so each partner gets its
                // own property.
                var propertyType = ItemType.GetPropertyType(SyncServerModelConstants.IdServerPartnerData);
                listMapProperty = propertyType.CreateInstance(this, false) as IModelPropertyInternal;
                listMapProperty.Id = partnerId;
                Properties[partnerId] = listMapProperty;
            }
        }
        // A slot marked for delete, as RemoveServerPartnerData leaves it, counts as absent: the
        // method returns null and does not remove the slot here.
        if (listMapProperty != null && !listMapProperty.MarkedForDelete)
        {
            syncPartnerData = listMapProperty.Value as ISyncServerPartnerData;
            if (syncPartnerData == null)
            {
                if (createIfNull)
                {
                    // The new item is created from the item type of the slot's property type. It
                    // is passed with this slot to PreloadIdentifier before being assigned as the
                    // slot's value.
                    var itemPropertyType = listMapProperty.PropertyType as ModelItemPropertyType;
                    var itemType = itemPropertyType.ItemType;
                    syncPartnerData = itemType.CreateInstance(true) as ISyncServerPartnerData;
                    var itemSerializer = itemType.ItemSerializer as ModelItemSerializer;
                    itemSerializer.PreloadIdentifier(syncPartnerData as IModelItemInternal, listMapProperty, null);
                    listMapProperty.Value = syncPartnerData;
                }
                else
                {
                    // Removes the slot, whether it was added above or already existed with no
                    // value.
                    Properties.Remove(partnerId);
                }
            }
        }
        return syncPartnerData;
    }

    /// <summary>
    /// Leaves the entry in Properties. It clears the value of the item's parent property and marks
    /// that property for delete, so CreateOrGetServerPartnerData then returns null for the same id.
    /// A null argument does nothing.
    /// </summary>
    public void RemoveServerPartnerData(ISyncServerPartnerData syncPartnerData)
    {
        if (syncPartnerData != null)
        {
            var modelItem = syncPartnerData as IModelItemInternal;
            // Relies on the partner data's ParentObject being the per-partner slot made in
            // CreateOrGetServerPartnerData.
            var modelItemProperty = modelItem.ParentObject as IModelItemPropertyInternal;
            modelItemProperty.Value = null;
            modelItemProperty.MarkedForDelete = true;
        }
    }

    /// <summary>
    /// Lists the partner ids that the partner-data item serializer finds in this model's
    /// persistence folder, not the slots now in Properties. Returns an empty list, never null, when
    /// the model has no parent, there is no serializer or folder, or the serializer is not an
    /// IFileModelItemSerializerInternal.
    /// </summary>
    public IList<string> PartnerIds
    {
        get
        {
            IList<string> ids = null;
            if (ParentObject != null)
            {
                ICafeDirectoryInfo folder = null;
                var itemSerializer = ItemType.ItemSerializer as IModelItemSerializerInternal;
                if (itemSerializer != null)
                {
                    folder = itemSerializer.GetCreatePersistenceObject(this as IModelItemInternal, false) as ICafeDirectoryInfo;
                }
                // The ids come from the serializer of the partner-data item type, reached through
                // the ServerPartnerData property type, because that serializer provides
                // GetExistingIds.
                var collectionPropertyType = ItemType.GetPropertyType(SyncServerModelConstants.IdServerPartnerData) as IModelItemPropertyType;
                var itemType = collectionPropertyType.ItemType;
                var fileItemSerializer = itemType.ItemSerializer as IFileModelItemSerializerInternal;
                if (folder != null && fileItemSerializer != null)
                {
                    ids = fileItemSerializer.GetExistingIds(folder);
                }
            }
            if (ids == null)
            {
                ids = new List<string>();
            }
            return ids;
        }
    }
    #endregion

    /// <summary>
    /// Refreshes one partner's sync-item lists from itemModel and creates the partner data if
    /// needed. itemKind is a flag set, and each flag present selects one list. For example,
    /// WorkType | Project updates the work type and project lists and leaves the rest alone. The
    /// full itemKind is passed to each category update. A null or empty partnerId gives no partner
    /// data, and nothing happens.
    /// </summary>
    public void UpdateServerPartnerData(string partnerId, ILatteModel itemModel, LatteItemKind itemKind)
    {
        var syncPartnerData = CreateOrGetServerPartnerData(partnerId, true);
        if (syncPartnerData != null)
        {
            // Each of the six category kinds pairs a partner list with the matching dictionary in
            // itemModel.CategoryDictionary and passes on the partner's SyncVisibleItemsOnly
            // setting.
            if ((itemKind & LatteItemKind.WorkType) == LatteItemKind.WorkType)
            {
                SyncPartnerData.UpdateCategorySyncItems(syncPartnerData.WorkTypeSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.WorkTypes as IListMapModelItemInternal, itemKind, syncPartnerData, syncPartnerData.SyncVisibleItemsOnly);
            }
            if ((itemKind & LatteItemKind.Project) == LatteItemKind.Project)
            {
                SyncPartnerData.UpdateCategorySyncItems(syncPartnerData.ProjectSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.Projects as IListMapModelItemInternal, itemKind, syncPartnerData, syncPartnerData.SyncVisibleItemsOnly);
            }
            if ((itemKind & LatteItemKind.CollaborationType) == LatteItemKind.CollaborationType)
            {
                SyncPartnerData.UpdateCategorySyncItems(syncPartnerData.CollaborationTypeSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.CollaborationTypes as IListMapModelItemInternal, itemKind, syncPartnerData, syncPartnerData.SyncVisibleItemsOnly);
            }
            if ((itemKind & LatteItemKind.Person) == LatteItemKind.Person)
            {
                SyncPartnerData.UpdateCategorySyncItems(syncPartnerData.PersonSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.Persons as IListMapModelItemInternal, itemKind, syncPartnerData, syncPartnerData.SyncVisibleItemsOnly);
            }
            if ((itemKind & LatteItemKind.LeaveType) == LatteItemKind.LeaveType)
            {
                SyncPartnerData.UpdateCategorySyncItems(syncPartnerData.LeaveTypeSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.LeaveTypes as IListMapModelItemInternal, itemKind, syncPartnerData, syncPartnerData.SyncVisibleItemsOnly);
            }
            if ((itemKind & LatteItemKind.HourlyRate) == LatteItemKind.HourlyRate)
            {
                SyncPartnerData.UpdateCategorySyncItems(syncPartnerData.HourlyRateSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.HourlyRates as IListMapModelItemInternal, itemKind, syncPartnerData, syncPartnerData.SyncVisibleItemsOnly);
            }
            // Activity groups come from the day view side pane descriptor, not from the category
            // dictionary.
            if ((itemKind & LatteItemKind.ActivityGroup) == LatteItemKind.ActivityGroup)
            {
                SyncPartnerData.UpdateFavoriteActivityGroupSyncItems(syncPartnerData.FavoriteActivityGroupSyncItems as IListMapModelItemInternal, itemModel.DayViewSidePaneDescriptor, syncPartnerData, syncPartnerData.SyncVisibleItemsOnly);
            }
            // Activity days are limited by the partner's MaxSyncDays instead of the visible-only
            // setting.
            if ((itemKind & LatteItemKind.ActivityDay) == LatteItemKind.ActivityDay)
            {
                SyncPartnerData.UpdateActivityDaySyncItems(syncPartnerData.ActivityDaySyncItems as IListMapModelItemInternal, itemModel.ActivityDays, syncPartnerData, syncPartnerData.MaxSyncDays);
            }
        }
    }

    #region ISyncServerModel Members


    /// <summary>
    /// Typed view of the client partner data property, with the same get, set and create pattern as
    /// Settings.
    /// </summary>
    public ISyncPartnerData ClientPartnerData
    {
        get { return GetPropertyValue(SyncServerModelConstants.IdClientPartnerData) as ISyncPartnerData; }
        set { SetPropertyValue(SyncServerModelConstants.IdClientPartnerData, value, false); }
    }
    public ISyncPartnerData CreateClientPartnerData()
    {
        return CreateItem(SyncServerModelConstants.IdClientPartnerData) as ISyncPartnerData;
    }

    /// <summary>
    /// Clears IsProcessed on every item in the list and, recursively, in every nested group. This
    /// lets the later pass in UpdateSyncItemsSyncActionKind tell which client items were matched. A
    /// null list is ignored.
    /// </summary>
    private static void PrepareSyncItemsForUpdateChangeByCurrentSync(IListMapModelItem syncItems)
    {
        if (syncItems != null)
        {
            foreach (ISyncItem syncItem in syncItems)
            {
                syncItem.IsProcessed = false;

                if (syncItem is ISyncItemGroup)
                {
                    var syncItemGroup = syncItem as ISyncItemGroup;
                    PrepareSyncItemsForUpdateChangeByCurrentSync(syncItemGroup.SyncItems as IListMapModelItem);
                }
            }
        }
    }


    /// <summary>
    /// Overload for a top-level list, where the inherited out-of-scope flag starts as false.
    /// </summary>
    public UpdateSyncActionKindResult UpdateSyncItemsSyncActionKind(LatteItemKind itemKind, SyncMode syncMode, IListMapModelItem serverSyncItems, IListMapModelItem clientSyncItems, ISyncItemContainer serverSyncItemContainer, ISyncItemContainer clientSyncItemContainer)
    {
        return this.UpdateSyncItemsSyncActionKind(itemKind, syncMode, serverSyncItems, clientSyncItems, serverSyncItemContainer, clientSyncItemContainer, false);
    }

    /// <summary>
    /// Decides sync actions for two matching lists and returns the OR of every pair's result flags.
    /// Items are matched by Id. serverSyncItems must not be null; clientSyncItems may be, and then
    /// each server item is decided against a null client item. Both lists can grow: missing client
    /// items are created in the client container and missing server items in the server container.
    /// The per-pair method calls this again for the children of each group.
    /// </summary>
    public UpdateSyncActionKindResult UpdateSyncItemsSyncActionKind(LatteItemKind itemKind, SyncMode syncMode, IListMapModelItem serverSyncItems, IListMapModelItem clientSyncItems, ISyncItemContainer serverSyncItemContainer, ISyncItemContainer clientSyncItemContainer, bool isOutOfSyncScope)
    {
        UpdateSyncActionKindResult result = UpdateSyncActionKindResult.Unknown;

        // Both trees are reset first because the second loop below finds unmatched client items by
        // their IsProcessed flag; flags left over from an earlier run would hide them.
        PrepareSyncItemsForUpdateChangeByCurrentSync(serverSyncItems);
        PrepareSyncItemsForUpdateChangeByCurrentSync(clientSyncItems);

        ISyncItem clientSyncItem;
        foreach (ISyncItem serverSyncItem in serverSyncItems)
        {
            clientSyncItem = null;
            if (clientSyncItems != null)
            {
                clientSyncItem = clientSyncItems[serverSyncItem.Id] as ISyncItem;
                // A missing client counterpart is created only when the server item is in sync
                // scope and the mode is not Overwrite. Otherwise the pair is decided with a null
                // client item: Overwrite deletes the server item (Case 01), and an out-of-scope
                // item gets no action (Case 02).
                if (clientSyncItem == null && !serverSyncItem.IsOutOfSyncScope && syncMode != SyncMode.Overwrite)
                {
                    // The new client item has the same shape as the server item, so a group gets a
                    // group that can be compared child by child.
                    if (serverSyncItem is ISyncItemGroup)
                    {
                        clientSyncItem = clientSyncItemContainer.CreateSyncItemGroup(itemKind, serverSyncItem.Id);
                    }
                    else
                    {
                        clientSyncItem = clientSyncItemContainer.CreateSyncItem(itemKind, serverSyncItem.Id);
                    }
                    clientSyncItem.IsOutOfSyncScope = serverSyncItem.IsOutOfSyncScope;
                    clientSyncItems.Add(clientSyncItem);
                }
            }
            result |= this.UpdateSyncItemSyncActionKind(itemKind, syncMode, isOutOfSyncScope, serverSyncItem, clientSyncItem, serverSyncItemContainer, clientSyncItemContainer);
        }
        if (clientSyncItems != null)
        {
            ISyncItem syncItem;
            ISyncItemGroup syncItemGroup, clientSyncItemGroup;
            // A client item that the first loop did not mark processed has no server counterpart.
            // A server item with the same Id and shape is created, added and decided against it.
            // For groups the group's own out-of-scope flag replaces the inherited one; plain items
            // keep the inherited value.
            foreach (ISyncItem parentClientSyncItem in clientSyncItems)
            {
                if (!parentClientSyncItem.IsProcessed)
                {
                    syncItem = null;
                    bool itemIsOutOfSyncScope = isOutOfSyncScope;
                    if (parentClientSyncItem is ISyncItemGroup)
                    {
                        syncItemGroup = parentClientSyncItem as ISyncItemGroup;
                        // clientSyncItemGroup here holds the group created in the server
                        // container; it copies the client group's out-of-scope flag.
                        clientSyncItemGroup = serverSyncItemContainer.CreateSyncItemGroup(itemKind, parentClientSyncItem.Id);
                        clientSyncItemGroup.IsOutOfSyncScope = syncItemGroup.IsOutOfSyncScope;
                        syncItem = clientSyncItemGroup;
                        itemIsOutOfSyncScope = syncItemGroup.IsOutOfSyncScope;
                    }
                    else
                    {
                        syncItem = serverSyncItemContainer.CreateSyncItem(itemKind, parentClientSyncItem.Id);
                    }
                    serverSyncItems.Add(syncItem);
                    result |= this.UpdateSyncItemSyncActionKind(itemKind, syncMode, itemIsOutOfSyncScope, syncItem, parentClientSyncItem, serverSyncItemContainer, clientSyncItemContainer);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Decides one pair of items; a null client item means no counterpart exists. The outcome is
    /// written into each item's SyncActionKind, and in some cases into ChangeKind or
    /// IsOutOfSyncScope, and is then turned into UpdateSyncActionKindResult flags. Groups are
    /// handled afterwards by recursing into their children.
    /// </summary>
    private UpdateSyncActionKindResult UpdateSyncItemSyncActionKind(LatteItemKind itemKind, SyncMode syncMode, bool isOutOfSyncScope, ISyncItem serverSyncItem, ISyncItem clientSyncItem, ISyncItemContainer serverSyncItemContainer, ISyncItemContainer clientSyncItemContainer)
    {
        var methodId = Log.WriteEnter(MethodBase.GetCurrentMethod());
        Log.WriteInput("itemKind", itemKind.ToString(), true, false);
        Log.WriteInput("syncMode", syncMode.ToString(), false, false);
        Log.WriteInput("isOutOfSyncScope", isOutOfSyncScope, false, false);
        Log.WriteInput("serverSyncItem", serverSyncItem != null ? serverSyncItem.Id : "null", false, false);
        Log.WriteInput("clientSyncItem", clientSyncItem != null ? clientSyncItem.Id : "null", false, true);
        // serverSyncItem is dereferenced without a check here and below, so the server item must
        // not be null.
        Log.Write(LogImportance.Medium, "serverSyncItem.ChangeKind = " + serverSyncItem.ChangeKind);
        if (clientSyncItem != null)
            Log.Write(LogImportance.Medium, "clientSyncItem.ChangeKind = " + clientSyncItem.ChangeKind);
        // With no client item, Overwrite deletes the server item. In other modes an out-of-scope
        // server item needs nothing, and an in-scope one only logs a critical message and is given
        // no action.
        if (clientSyncItem == null)
        {
            // Case 01
            if (syncMode == SyncMode.Overwrite)
            {
                serverSyncItem.SyncActionKind = SyncActionKind.Delete;
                Log.Write(LogImportance.Medium, "Case 01 = delete server item");
            }
            else
            {
                // Case 02
                if (serverSyncItem.IsOutOfSyncScope)
                {
                    serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                    Log.Write(LogImportance.Medium, "Case 02 = nothing to do");
                }
                else
                {
                    Log.Write(LogImportance.Critical, "Client sync item must not be null.");
                }
            }
        }
        else
        {
            // The else-if chain is ordered and the first match wins. Case 03 is checked first, so
            // a Created or Processed server item paired with an Unknown client item gets server
            // Request and client Send before the Created rules of Cases 20 to 26 are reached.
            if ((serverSyncItem.ChangeKind == ChangeKind.Created || serverSyncItem.ChangeKind == ChangeKind.Processed) &&
              clientSyncItem.ChangeKind == ChangeKind.Unknown)
            {
                // Case 03
                serverSyncItem.SyncActionKind = SyncActionKind.Request;
                clientSyncItem.SyncActionKind = SyncActionKind.Send;
                Log.Write(LogImportance.Medium, "Case 03 = create client item");
            }
            else if (serverSyncItem.ChangeKind == ChangeKind.Processed && clientSyncItem.ChangeKind == ChangeKind.Processed)
            {
                // Case 04
                clientSyncItem.SyncActionKind = SyncActionKind.Nothing;
                serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                Log.Write(LogImportance.Medium, "Case 04 = nothing to do");
            }
            else if (serverSyncItem.ChangeKind == ChangeKind.Updated && clientSyncItem.ChangeKind == ChangeKind.Updated)
            {
                // Case 05
                if (syncMode == SyncMode.Overwrite)
                {
                    serverSyncItem.SyncActionKind = SyncActionKind.Receive;
                    clientSyncItem.SyncActionKind = SyncActionKind.Request;
                    Log.Write(LogImportance.Medium, "Case 05 = update server item");
                }
                else if (syncMode == SyncMode.InverseOverwrite)
                {
                    // Case 06
                    if (serverSyncItem.IsOutOfSyncScope)
                    {
                        serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                        Log.Write(LogImportance.Medium, "Case 06 = nothing to do");
                    }
                    else
                    {
                        clientSyncItem.SyncActionKind = SyncActionKind.Receive;
                        serverSyncItem.SyncActionKind = SyncActionKind.Request;
                        Log.Write(LogImportance.Medium, "Case 07 = update client item");
                    }
                }
                else if (serverSyncItem.ModificationDateUtc < clientSyncItem.ModificationDateUtc)
                {
                    // Case 08
                    clientSyncItem.SyncActionKind = SyncActionKind.Request;
                    serverSyncItem.SyncActionKind = SyncActionKind.Receive;
                    Log.Write(LogImportance.Medium, "Case 08 = update server item");
                }
                else if (clientSyncItem.ModificationDateUtc < serverSyncItem.ModificationDateUtc)
                {
                    // Case 09
                    if (serverSyncItem.IsOutOfSyncScope)
                    {
                        serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                        Log.Write(LogImportance.Medium, "Case 09 = nothing to do");
                    }
                    else
                    {
                        serverSyncItem.SyncActionKind = SyncActionKind.Request;
                        clientSyncItem.SyncActionKind = SyncActionKind.Receive;
                        Log.Write(LogImportance.Medium, "Case 10 = update client item");
                    }
                }
                else
                {
                    // Case 11
                    serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                    clientSyncItem.SyncActionKind = SyncActionKind.Nothing;
                    Log.Write(LogImportance.Medium, "Case 11 = ignored");
                }
            }
            else if (serverSyncItem.ChangeKind == ChangeKind.Updated)
            {
                // Case 12
                serverSyncItem.SyncActionKind = SyncActionKind.Request;
                clientSyncItem.SyncActionKind = SyncActionKind.Send;
                clientSyncItem.IsOutOfSyncScope = serverSyncItem.IsOutOfSyncScope;
                Log.Write(LogImportance.Medium, "Case 12 = create client item");
            }
            else if (clientSyncItem.ChangeKind == ChangeKind.Updated)
            {
                if (syncMode == SyncMode.InverseOverwrite)
                {
                    // Case 13
                    clientSyncItem.SyncActionKind = SyncActionKind.Delete;
                    serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                    serverSyncItem.ChangeKind = ChangeKind.Deleted;
                    Log.Write(LogImportance.Medium, "Case 13 = delete client item");
                }
                else
                {
                    // Case 14
                    clientSyncItem.SyncActionKind = SyncActionKind.Request;
                    serverSyncItem.SyncActionKind = SyncActionKind.Send;
                    Log.Write(LogImportance.Medium, "Case 14 = create server item");
                }
                serverSyncItem.IsOutOfSyncScope = clientSyncItem.IsOutOfSyncScope;
            }
            else if (serverSyncItem.ChangeKind == ChangeKind.Deleted || clientSyncItem.ChangeKind == ChangeKind.Deleted)
            {
                // Cases 15-19
                if (clientSyncItem.ChangeKind != ChangeKind.Deleted)
                {
                    // Case 15, 16
                    if (syncMode == SyncMode.Overwrite)
                    {
                        serverSyncItem.SyncActionKind = SyncActionKind.Send;
                        serverSyncItem.ChangeKind = ChangeKind.Unknown;
                        clientSyncItem.SyncActionKind = SyncActionKind.Request;
                        Log.Write(LogImportance.Medium, "Case 15 = create server item");
                    }
                    else
                    {
                        serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                        clientSyncItem.SyncActionKind = SyncActionKind.Delete;
                        Log.Write(LogImportance.Medium, "Case 16 = delete client item");
                    }
                }
                else if (serverSyncItem.ChangeKind != ChangeKind.Deleted)
                {
                    // Case 17, 18
                    if (syncMode == SyncMode.InverseOverwrite)
                    {
                        serverSyncItem.SyncActionKind = SyncActionKind.Request;
                        clientSyncItem.SyncActionKind = SyncActionKind.Send;
                        clientSyncItem.ChangeKind = ChangeKind.Unknown;
                        Log.Write(LogImportance.Medium, "Case 17 = create client item");
                    }
                    else
                    {
                        clientSyncItem.SyncActionKind = SyncActionKind.Nothing;
                        serverSyncItem.SyncActionKind = SyncActionKind.Delete;
                        Log.Write(LogImportance.Medium, "Case 18 = delete server item");
                    }
                }
                else
                {
                    // Case 19
                    clientSyncItem.SyncActionKind = SyncActionKind.Nothing;
                    serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                    Log.Write(LogImportance.Medium, "Case 19 = nothing to do");
                }
            }
            else if (serverSyncItem.ChangeKind == ChangeKind.Created || clientSyncItem.ChangeKind == ChangeKind.Created)
            {
                // Cases 20-26
                if (clientSyncItem.ChangeKind != ChangeKind.Created)
                {
                    // Case 20, 21
                    if (syncMode == SyncMode.Overwrite)
                    {
                        clientSyncItem.SyncActionKind = SyncActionKind.Request;
                        serverSyncItem.SyncActionKind = SyncActionKind.Receive;
                        serverSyncItem.IsOutOfSyncScope = clientSyncItem.IsOutOfSyncScope;
                        Log.Write(LogImportance.Medium, "Case 20 = update server item");
                    }
                    else
                    {
                        clientSyncItem.SyncActionKind = SyncActionKind.Receive;
                        serverSyncItem.SyncActionKind = SyncActionKind.Request;
                        clientSyncItem.IsOutOfSyncScope = serverSyncItem.IsOutOfSyncScope;
                        Log.Write(LogImportance.Medium, "Case 21 = update client item");
                    }
                }
                else if (serverSyncItem.ChangeKind != ChangeKind.Created)
                {
                    // Case 22, 23
                    if (syncMode == SyncMode.InverseOverwrite)
                    {
                        clientSyncItem.SyncActionKind = SyncActionKind.Receive;
                        serverSyncItem.SyncActionKind = SyncActionKind.Request;
                        clientSyncItem.IsOutOfSyncScope = serverSyncItem.IsOutOfSyncScope;
                        Log.Write(LogImportance.Medium, "Case 22 = update client item");
                    }
                    else
                    {
                        clientSyncItem.SyncActionKind = SyncActionKind.Request;
                        serverSyncItem.SyncActionKind = SyncActionKind.Receive;
                        serverSyncItem.IsOutOfSyncScope = clientSyncItem.IsOutOfSyncScope;
                        Log.Write(LogImportance.Medium, "Case 23 = update server item");
                    }
                }
                else
                {
                    // Case 24, 25, 26
                    if (syncMode != SyncMode.InverseOverwrite && (serverSyncItem.ModificationDateUtc < clientSyncItem.ModificationDateUtc ||
                        syncMode == SyncMode.Overwrite))
                    {
                        clientSyncItem.SyncActionKind = SyncActionKind.Request;
                        serverSyncItem.SyncActionKind = SyncActionKind.Receive;
                        serverSyncItem.IsOutOfSyncScope = clientSyncItem.IsOutOfSyncScope;
                        Log.Write(LogImportance.Medium, "Case 24 = update server item");
                    }
                    else if (syncMode != SyncMode.Overwrite && (clientSyncItem.ModificationDateUtc < serverSyncItem.ModificationDateUtc ||
                      syncMode == SyncMode.InverseOverwrite))
                    {
                        serverSyncItem.SyncActionKind = SyncActionKind.Request;
                        clientSyncItem.SyncActionKind = SyncActionKind.Receive;
                        clientSyncItem.IsOutOfSyncScope = serverSyncItem.IsOutOfSyncScope;
                        Log.Write(LogImportance.Medium, "Case 25 = update client item");
                    }
                    else
                    {
                        serverSyncItem.SyncActionKind = SyncActionKind.Nothing;
                        clientSyncItem.SyncActionKind = SyncActionKind.Nothing;
                        Log.Write(LogImportance.Medium, "Case 26 = ignored");
                    }
                }
            }
        }
        // The inherited flag is widened by both items' own flags, and the combined value is what
        // the children inherit in the recursion below. If the result is out of scope and the
        // client item's ChangeKind is not Unknown, Delete is also added to the client's actions,
        // on top of any action chosen above.
        isOutOfSyncScope |= serverSyncItem.IsOutOfSyncScope;
        if (clientSyncItem != null)
        {
            isOutOfSyncScope |= clientSyncItem.IsOutOfSyncScope; 
        }
        if (isOutOfSyncScope && clientSyncItem != null && clientSyncItem.ChangeKind != ChangeKind.Unknown)
        {
            clientSyncItem.SyncActionKind |= SyncActionKind.Delete;
        }
        // Each action flag on either item maps to one result flag, as the code pairs them: Receive
        // to Send…Item, Send to Delete…Item, Delete to Unmatched…Item, and Request on the client
        // to RequestServerItem but on the server to RequestClientItem. For example, Case 12
        // (server Request, client Send) yields RequestClientItem and DeleteClientItem.
        UpdateSyncActionKindResult result = UpdateSyncActionKindResult.Unknown;
        if (clientSyncItem != null)
        {
            if (clientSyncItem.SyncActionKind.HasFlag(SyncActionKind.Receive))
            {
                result |= UpdateSyncActionKindResult.SendClientItem;
            }
            if (clientSyncItem.SyncActionKind.HasFlag(SyncActionKind.Send))
            {
                result |= UpdateSyncActionKindResult.DeleteClientItem;
            }
            if (clientSyncItem.SyncActionKind.HasFlag(SyncActionKind.Delete))
            {
                result |= UpdateSyncActionKindResult.UnmatchedClientItem;
            }
            if (clientSyncItem.SyncActionKind.HasFlag(SyncActionKind.Request))
            {
                result |= UpdateSyncActionKindResult.RequestServerItem;
            }
        }

        if (serverSyncItem.SyncActionKind.HasFlag(SyncActionKind.Receive))
        {
            result |= UpdateSyncActionKindResult.SendServerItem;
        }
        if (serverSyncItem.SyncActionKind.HasFlag(SyncActionKind.Send))
        {
            result |= UpdateSyncActionKindResult.DeleteServerItem;
        }
        if (serverSyncItem.SyncActionKind.HasFlag(SyncActionKind.Delete))
        {
            result |= UpdateSyncActionKindResult.UnmatchedServerItem;
        }
        if (serverSyncItem.SyncActionKind.HasFlag(SyncActionKind.Request))
        {
            result |= UpdateSyncActionKindResult.RequestClientItem;
        }

        // For groups the children are decided recursively with LatteItemKind.Unknown and the
        // widened scope flag. A missing client group passes a null child list and null containers,
        // so each server child is decided against a null client item.
        if (serverSyncItem is ISyncItemGroup)
        {
            Log.Write(LogImportance.Medium, "Updating sub sync items");
            var serverSyncGroup = serverSyncItem as ISyncItemGroup;
            var clientSyncGroup = clientSyncItem as ISyncItemGroup;
            result |= this.UpdateSyncItemsSyncActionKind(LatteItemKind.Unknown, syncMode, serverSyncGroup.SyncItems as IListMapModelItemInternal, clientSyncGroup != null ? clientSyncGroup.SyncItems as IListMapModelItemInternal : null, serverSyncGroup, clientSyncGroup, isOutOfSyncScope);

            // After the children are decided, a child with Send or Receive on one side adds
            // Request to the group item on the other side. These flags are set after this pair's
            // result was built above, so they show on the items but not in this call's result for
            // the group.
            if (clientSyncItem != null)
            {
                foreach (ISyncItem subServerSyncItem in serverSyncGroup.SyncItems)
                {
                    if (subServerSyncItem.SyncActionKind.HasFlag(SyncActionKind.Send) || subServerSyncItem.SyncActionKind.HasFlag(SyncActionKind.Receive))
                    {
                        clientSyncItem.SyncActionKind |= SyncActionKind.Request;
                        Log.Write(LogImportance.Medium, "Case 27 = send client item");

                        break;
                    }
                }

                foreach (ISyncItem subClientSyncItem in clientSyncGroup.SyncItems)
                {
                    if (subClientSyncItem.SyncActionKind.HasFlag(SyncActionKind.Send) || subClientSyncItem.SyncActionKind.HasFlag(SyncActionKind.Receive))
                    {
                        serverSyncItem.SyncActionKind |= SyncActionKind.Request;
                        Log.Write(LogImportance.Medium, "Case 28 = send server item");
                        break;
                    }
                }
            }
        }
        // Marking both items processed lets the caller's second loop skip client items that
        // already have a server counterpart.
        serverSyncItem.IsProcessed = true;
        if (clientSyncItem != null)
            clientSyncItem.IsProcessed = true;

        Log.Write(LogImportance.Medium, "New server sync item change kind = " + serverSyncItem.ChangeKind);
        Log.Write(LogImportance.Medium, "New server sync item sync action kind = " + serverSyncItem.SyncActionKind);
        if (clientSyncItem != null)
        {
            Log.Write(LogImportance.Medium, "New client sync item change kind = " + clientSyncItem.ChangeKind);
            Log.Write(LogImportance.Medium, "New client sync item sync action kind = " + clientSyncItem.SyncActionKind);
        }
        Log.WriteOutput(result.ToString());
        Log.WriteLeave(MethodBase.GetCurrentMethod(), methodId);
        return result;
    }

    #endregion
}
}
