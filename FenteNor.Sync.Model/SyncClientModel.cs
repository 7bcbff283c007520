/*
 * Client-side sync model that keeps one partner-data entry per partner id in its Properties
 * dictionary, plus a server partner data item and a running flag. CreateOrGetClientPartnerData
 * adds or looks up a partner entry, and UpdateClientPartnerData builds on it to refresh selected
 * kinds of sync items from a Latte model. RemoveClientPartnerData only flags an entry for
 * deletion. PartnerIds reads ids from persisted storage through the serializers instead, so it can
 * differ from what Properties holds. Commit hands the model to its parent property's serializer.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Logging;
using System.Reflection;
using FenteNor.Cafe.Model.Exceptions;
using System.Collections.Generic;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model;
using FenteNor.Sync.Model.Constants;
namespace FenteNor.Sync.Model
{
    public class SyncClientModel : AbstractModel, ISyncClientModel
    {
        // Properties
        #region common properties

        #endregion

        #region PartnerData
        public IList<String> PartnerIds
        {
            // Goes from this model's serializer to its persistence object, which must be a
            // directory, then asks the partner-data item type's file serializer which ids exist
            // there. A null ParentObject, a serializer of the wrong kind or a persistence object
            // that is not a directory each yield an empty list, never null.
            get
            {
                IList<String> partnerIds = null;
                if (ParentObject != null)
                {
                    ICafeDirectoryInfo directoryInfo = null;
                    IModelItemSerializerInternal itemSerializer = ItemType.ItemSerializer as IModelItemSerializerInternal;
                    if (itemSerializer != null)
                    {
                        directoryInfo = itemSerializer.GetCreatePersistenceObject(this, false) as ICafeDirectoryInfo;
                    }

                    // The partner-data item type comes from the property type registered under
                    // IdClientPartnerData, the same one CreateOrGetClientPartnerData instantiates.
                    IModelItemPropertyType modelItemPropertyType = ItemType.GetPropertyType(SyncClientModelConstants.IdClientPartnerData) as IModelItemPropertyType;
                    IModelItemType syncClientPartnerDataType = modelItemPropertyType.ItemType;

                    IFileModelItemSerializerInternal syncClientPartnerDataFileSerializer = syncClientPartnerDataType.ItemSerializer as IFileModelItemSerializerInternal;
                    if (directoryInfo != null && syncClientPartnerDataFileSerializer != null)
                    {
                        partnerIds = syncClientPartnerDataFileSerializer.GetExistingIds(directoryInfo);
                    }
                }
                if (partnerIds == null)
                {
                    partnerIds = new List<String>();
                }
                return partnerIds;
            }
        }
        /// <summary>
        /// Returns the partner data for partnerId, or null when partnerId is null or empty or its
        /// entry is marked for delete. A missing entry is first added to Properties under that id.
        /// If it then has no value and createIfNull is false, the entry is removed again, so a
        /// plain lookup leaves no empty placeholder. Example: with no entry for p1 and createIfNull
        /// false, the method adds p1, finds a null value, removes p1 and returns null.
        /// </summary>
        public ISyncClientPartnerData CreateOrGetClientPartnerData(String partnerId, bool createIfNull = false)
        {
            ISyncClientPartnerData partnerData = null;
            IModelPropertyInternal propertyInternal = null;
            if (!String.IsNullOrEmpty(partnerId) && !this.Properties.TryGetValue(partnerId, out propertyInternal))
            {
                IModelPropertyType propertyType = this.ItemType.GetPropertyType(SyncClientModelConstants.IdClientPartnerData);
                propertyInternal = propertyType.CreateInstance(this, false) as IModelPropertyInternal;
                ((INamedModelObject)propertyInternal).Id = partnerId;
                this.Properties[partnerId] = propertyInternal;
            }
            // An entry flagged by RemoveClientPartnerData is skipped even when createIfNull is
            // true, so that id keeps yielding null while the flagged entry stays in Properties.
            if (propertyInternal != null && !propertyInternal.MarkedForDelete)
            {
                partnerData = propertyInternal.Value as ISyncClientPartnerData;
                if (partnerData == null)
                {
                    if (createIfNull)
                    {
                        ModelItemPropertyType modelItemPropertyType = propertyInternal.PropertyType as ModelItemPropertyType;
                        IModelItemType syncClientPartnerDataType = modelItemPropertyType.ItemType;
                        // The new item is created with true passed to CreateInstance.
                        // PreloadIdentifier is then given the item and the property whose Id was
                        // set to partnerId, before the item becomes that property's value.
                        partnerData = syncClientPartnerDataType.CreateInstance(true) as ISyncClientPartnerData;
                        ModelItemSerializer syncClientPartnerDataSerializer = syncClientPartnerDataType.ItemSerializer as ModelItemSerializer;
                        syncClientPartnerDataSerializer.PreloadIdentifier(partnerData as IModelItemInternal, propertyInternal, null);
                        propertyInternal.Value = partnerData;
                    }
                    else
                    {
                        // Removes any entry, newly added or existing, whose value is null, when no
                        // creation was asked for.
                        this.Properties.Remove(partnerId);
                    }
                }
            }
            return partnerData;
        }
        /// <summary>
        /// Clears the value and flags the holding property for deletion. The entry stays in
        /// Properties under its id, so CreateOrGetClientPartnerData returns null for it afterwards.
        /// Null input is ignored.
        /// </summary>
        public void RemoveClientPartnerData(ISyncClientPartnerData syncPartnerData)
        {
            if (syncPartnerData != null)
            {
                IModelItemPropertyInternal syncClientPartnerDataProperty = ((INamedModelObjectInternal)syncPartnerData).ParentObject as IModelItemPropertyInternal;
                syncClientPartnerDataProperty.Value = null;
                syncClientPartnerDataProperty.MarkedForDelete = true;
            }
        }
        /// <summary>
        /// Prepares the model for serialization.
        /// </summary>
        public override void Commit()
        {
            int logId = Log.WriteEnter(MethodBase.GetCurrentMethod());
            try
            {
                IModelPropertyInternal propertyInternal = this.ParentProperty;
                IModelPropertySerializerInternal serializer = ((IModelProperty)this.ParentProperty).PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                // Commit and PostprocessCommit run only when PreprocessCommit returns true. A
                // false result ends the method without committing, but the leave is still logged.
                if (serializer.PreprocessCommit(propertyInternal))
                {
                    serializer.Commit(propertyInternal);
                    serializer.PostprocessCommit(propertyInternal);
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the entry's log id and thrown again, so no leave entry
                // is written on failure.
                Log.Write(ex, logId);
                throw ex;
            }
            Log.WriteLeave(MethodBase.GetCurrentMethod(), logId);
        }
        /// <summary>
        /// Updates the client partner data
        /// </summary>
        public ISyncClientPartnerData UpdateClientPartnerData(String partnerId, ILatteModel itemModel, LatteItemKind itemKind)
        {
            // Creation is always requested, so the result is null only for a null or empty
            // partnerId or for an entry marked for delete; in those cases nothing is updated.
            ISyncClientPartnerData clientPartnerData = CreateOrGetClientPartnerData(partnerId, true);
            if (clientPartnerData != null)
            {
                // Update the categories
                if ((itemKind & LatteItemKind.WorkType) != 0)
                {
                    SyncPartnerData.UpdateCategorySyncItems(clientPartnerData.WorkTypeSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.WorkTypes as IListMapModelItemInternal, itemKind, clientPartnerData, clientPartnerData.SyncVisibleItemsOnly);
                }
                if ((itemKind & LatteItemKind.Project) != 0)
                {
                    SyncPartnerData.UpdateCategorySyncItems(clientPartnerData.ProjectSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.Projects as IListMapModelItemInternal, itemKind, clientPartnerData, clientPartnerData.SyncVisibleItemsOnly);
                }
                if ((itemKind & LatteItemKind.CollaborationType) != 0)
                {
                    SyncPartnerData.UpdateCategorySyncItems(clientPartnerData.CollaborationTypeSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.CollaborationTypes as IListMapModelItemInternal, itemKind, clientPartnerData, clientPartnerData.SyncVisibleItemsOnly);
                }
                if ((itemKind & LatteItemKind.Person) != 0)
                {
                    SyncPartnerData.UpdateCategorySyncItems(clientPartnerData.PersonSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.Persons as IListMapModelItemInternal, itemKind, clientPartnerData, clientPartnerData.SyncVisibleItemsOnly);
                }
                if ((itemKind & LatteItemKind.LeaveType) != 0)
                {
                    SyncPartnerData.UpdateCategorySyncItems(clientPartnerData.LeaveTypeSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.LeaveTypes as IListMapModelItemInternal, itemKind, clientPartnerData, clientPartnerData.SyncVisibleItemsOnly);
                }
                if ((itemKind & LatteItemKind.HourlyRate) != 0)
                {
                    SyncPartnerData.UpdateCategorySyncItems(clientPartnerData.HourlyRateSyncItems as IListMapModelItemInternal, itemModel.CategoryDictionary.HourlyRates as IListMapModelItemInternal, itemKind, clientPartnerData, clientPartnerData.SyncVisibleItemsOnly);
                }
                // Update the favorite activity groups
                if ((itemKind & LatteItemKind.FavoriteActivityGroup) != 0)
                {
                    SyncPartnerData.UpdateFavoriteActivityGroupSyncItems(clientPartnerData.FavoriteActivityGroupSyncItems as IListMapModelItemInternal, itemModel.DayViewSidePaneDescriptor, clientPartnerData, clientPartnerData.SyncVisibleItemsOnly);
                }
                // Update the activity days
                if ((itemKind & LatteItemKind.ActivityDay) != 0)
                {
                    // Activity days are bounded by the partner's MaxSyncDays rather than by the
                    // visible-only flag used for the other updates.
                    SyncPartnerData.UpdateActivityDaySyncItems(clientPartnerData.ActivityDaySyncItems as IListMapModelItemInternal, itemModel.ActivityDays, clientPartnerData, clientPartnerData.MaxSyncDays);
                }
            }
            return clientPartnerData;
        }
        #endregion

        #region ServerPartnerData
        /// <summary>
        /// Gets or sets the server partner data;
        /// </summary>
        public ISyncPartnerData ServerPartnerData
        {
            get
            {
                return GetPropertyValue(SyncClientModelConstants.IdServerPartnerData) as ISyncPartnerData;
            }
            set
            {
                SetPropertyValue(SyncClientModelConstants.IdServerPartnerData, value);
            }
        }
        /// <summary>
        /// Create and set the server partner data.
        /// </summary>
        public ISyncPartnerData CreateServerPartnerData()
        {
            // Creates the item held under IdServerPartnerData through the base model's CreateItem;
            // ServerPartnerData reads that same property.
            return CreateItem(SyncClientModelConstants.IdServerPartnerData) as ISyncPartnerData;
        }
        #endregion

        #region SynchronizationRunning
        public bool SynchronizationRunning
        {
            get
            {
                // The unboxing cast needs a bool stored in the property; a null value makes it
                // throw.
                return (bool)GetPropertyValue(SyncClientModelConstants.IdSynchronizationRunning);
            }
            set
            {
                SetPropertyValue(SyncClientModelConstants.IdSynchronizationRunning, value);
            }
        }
        #endregion
        #region Methods

        #region public common methods

        #endregion

        #region private common methods
        #endregion

        #endregion

        #region constructors
        // Constructors
        /// <summary>
        /// Constructs the model.
        /// </summary>
        public SyncClientModel(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }
        #endregion
    }
}
