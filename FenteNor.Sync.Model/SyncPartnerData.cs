/*
 * Keeps the per-partner synchronization state for a local Latte model: a date window, a version
 * number and eight keyed lists of sync items, two of which hold groups whose own lists hold child
 * items. The static Update*SyncItems methods compare the live model against those lists. Each
 * starts with PrepareSyncItemsForUpdate and then marks every entry Added, Modified, Unmodified or
 * Removed, going by modification dates and by whether the model item was still seen.
 * UpdateLatteModel works the other way: it applies incoming transport items to the model according
 * to the SyncActionKind flags on the matching sync items. PrepareSyncItemsForUpdate deletes
 * Remove-flagged entries and resets every flag, so UpdateLatteModel has to use a set of flags
 * before the next Update pass for that kind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using FenteNor.Sync.Model.Constants;
using FenteNor.Sync.Model.Serialize;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Sync.Model
{
    #region SyncPartnerData

    /// <summary>
    /// All state lives in model properties, read and written through GetPropertyValue and
    /// SetPropertyValue keyed by SyncPartnerDataConstants ids, so the class keeps no fields of its
    /// own.
    /// </summary>
    public class SyncPartnerData : ModelItem, ISyncPartnerData, ISyncItemContainer
    {
        #region Construction

        /// <summary>
        /// Both arguments go straight to ModelItem; the property layout comes from itemType, not
        /// from this constructor.
        /// </summary>
        public SyncPartnerData(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Start of the inclusive day range that UpdateActivityDaySyncItems walks one day at a
        /// time.
        /// </summary>
        public DateTime FromSyncDate
        {
            get
            {
                return (DateTime)GetPropertyValue(SyncPartnerDataConstants.IdFromSyncDate);
            }

            set
            {
                SetPropertyValue(SyncPartnerDataConstants.IdFromSyncDate, value, false);
            }
        }

        /// <summary>
        /// End of that inclusive range; UpdateActivityDaySyncItems also counts the maxSyncDays
        /// scope window backwards from this date.
        /// </summary>
        public DateTime TillSyncDate
        {
            get
            {
                return (DateTime)GetPropertyValue(SyncPartnerDataConstants.IdTillSyncDate);
            }

            set
            {
                SetPropertyValue(SyncPartnerDataConstants.IdTillSyncDate, value, false);
            }
        }

        /// <summary>
        /// Like the five list properties after it, this is read-only: the list object belongs to
        /// the model property, and callers change its contents, not the reference.
        /// </summary>
        public IListMapModelItem<ISyncItem> WorkTypeSyncItems
        {
            get
            {
                return GetPropertyValue(SyncPartnerDataConstants.IdWorkTypeSyncItems) as IListMapModelItem<ISyncItem>;
            }
        }

        public IListMapModelItem<ISyncItem> ProjectSyncItems
        {
            get
            {
                return GetPropertyValue(SyncPartnerDataConstants.IdProjectSyncItems) as IListMapModelItem<ISyncItem>;
            }
        }

        public IListMapModelItem<ISyncItem> CollaborationTypeSyncItems
        {
            get
            {
                return GetPropertyValue(SyncPartnerDataConstants.IdCollaborationTypeSyncItems) as IListMapModelItem<ISyncItem>;
            }
        }

        public IListMapModelItem<ISyncItem> PersonSyncItems
        {
            get
            {
                return GetPropertyValue(SyncPartnerDataConstants.IdPersonSyncItems) as IListMapModelItem<ISyncItem>;
            }
        }

        public IListMapModelItem<ISyncItem> LeaveTypeSyncItems
        {
            get
            {
                return GetPropertyValue(SyncPartnerDataConstants.IdLeaveTypeSyncItems) as IListMapModelItem<ISyncItem>;
            }
        }

        public IListMapModelItem<ISyncItem> HourlyRateSyncItems
        {
            get
            {
                return GetPropertyValue(SyncPartnerDataConstants.IdHourlyRateSyncItems) as IListMapModelItem<ISyncItem>;
            }
        }

        /// <summary>
        /// Holds one ISyncItemGroup per side-pane tab, each with child items for that tab's
        /// favorite activities.
        /// </summary>
        public IListMapModelItem<ISyncItemGroup> FavoriteActivityGroupSyncItems
        {
            get
            {
                return GetPropertyValue(SyncPartnerDataConstants.IdFavoriteActivityGroupSyncItems) as IListMapModelItem<ISyncItemGroup>;
            }
        }

        /// <summary>
        /// Holds one ISyncItemGroup per activity day, each with child items for that day's
        /// activities.
        /// </summary>
        public IListMapModelItem<ISyncItemGroup> ActivityDaySyncItems
        {
            get
            {
                return GetPropertyValue(SyncPartnerDataConstants.IdActivityDaySyncItems) as IListMapModelItem<ISyncItemGroup>;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Maps a kind to one of the eight lists above. Any other kind, such as Activity or
        /// FavoriteActivity, whose entries live inside groups, falls through the switch and yields
        /// null.
        /// </summary>
        public IListMapModelItem GetSyncItems(LatteItemKind latteItemKind)
        {
            IListMapModelItem syncItems = null;

            switch (latteItemKind)
            {
                case LatteItemKind.WorkType:
                    syncItems = WorkTypeSyncItems as IListMapModelItem;
                    break;

                case LatteItemKind.Project:
                    syncItems = ProjectSyncItems as IListMapModelItem;
                    break;

                case LatteItemKind.CollaborationType:
                    syncItems = CollaborationTypeSyncItems as IListMapModelItem;
                    break;

                case LatteItemKind.Person:
                    syncItems = PersonSyncItems as IListMapModelItem;
                    break;

                case LatteItemKind.HourlyRate:
                    syncItems = HourlyRateSyncItems as IListMapModelItem;
                    break;

                case LatteItemKind.LeaveType:
                    syncItems = LeaveTypeSyncItems as IListMapModelItem;
                    break;

                case LatteItemKind.FavoriteActivityGroup:
                    syncItems = FavoriteActivityGroupSyncItems as IListMapModelItem;
                    break;

                case LatteItemKind.ActivityDay:
                    syncItems = ActivityDaySyncItems as IListMapModelItem;
                    break;
            }

            return syncItems;
        }

        /// <summary>
        /// Empties the list for each kind in SyncItemKinds, going through GetSyncItems so the
        /// kind-to-list mapping stays in one place.
        /// </summary>
        public void ClearSyncItems()
        {
            foreach (var latteItemKind in SyncPartnerDataConstants.SyncItemKinds)
            {
                var syncItems = GetSyncItems(latteItemKind);
                syncItems.Clear();
            }
        }

        /// <summary>
        /// Creates an entry for one of the six flat category lists, chosen by kind, through
        /// CreateItem with that list's property id. The id argument becomes the new entry's Id,
        /// which callers in this class then overwrite with the real model id.
        /// </summary>
        public ISyncItem CreateSyncItem(LatteItemKind latteItemKind, string id)
        {
            string propertyId = null;

            switch (latteItemKind)
            {
                case LatteItemKind.WorkType:
                    propertyId = SyncPartnerDataConstants.IdWorkTypeSyncItems;
                    break;

                case LatteItemKind.Project:
                    propertyId = SyncPartnerDataConstants.IdProjectSyncItems;
                    break;

                case LatteItemKind.CollaborationType:
                    propertyId = SyncPartnerDataConstants.IdCollaborationTypeSyncItems;
                    break;

                case LatteItemKind.Person:
                    propertyId = SyncPartnerDataConstants.IdPersonSyncItems;
                    break;

                case LatteItemKind.HourlyRate:
                    propertyId = SyncPartnerDataConstants.IdHourlyRateSyncItems;
                    break;

                case LatteItemKind.LeaveType:
                    propertyId = SyncPartnerDataConstants.IdLeaveTypeSyncItems;
                    break;
            }

            // Callers in this class add the returned entry to the list themselves with Add.
            var syncItem = CreateItem(propertyId) as ISyncItem;

            syncItem.Id = id;

            return syncItem;
        }

        /// <summary>
        /// Group counterpart of CreateSyncItem, covering only the FavoriteActivityGroup and
        /// ActivityDay lists.
        /// </summary>
        public ISyncItemGroup CreateSyncItemGroup(LatteItemKind latteItemKind, string id)
        {
            string propertyId = null;

            switch (latteItemKind)
            {
                case LatteItemKind.FavoriteActivityGroup:
                    propertyId = SyncPartnerDataConstants.IdFavoriteActivityGroupSyncItems;
                    break;

                case LatteItemKind.ActivityDay:
                    propertyId = SyncPartnerDataConstants.IdActivityDaySyncItems;
                    break;
            }

            var syncItemGroup = CreateItem(propertyId) as ISyncItemGroup;

            syncItemGroup.Id = id;

            return syncItemGroup;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Filled in by PreprocessCommit unless it was changed before the commit.
        /// </summary>
        public ModelVersionNumber VersionNumber
        {
            get { return GetPropertyValue(SyncPartnerDataConstants.IdVersionNumber) as ModelVersionNumber; }
            set { SetPropertyValue(SyncPartnerDataConstants.IdVersionNumber, value, false); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs during commit preparation, after the base class has settled whether this item is
        /// MarkedForCommit.
        /// </summary>
        public override void PreprocessCommit()
        {
            base.PreprocessCommit();

            if (MarkedForCommit)
            {
                var versionNumberProperty = GetProperty(SyncPartnerDataConstants.IdVersionNumber, null, true) as IModelPropertyInternal;

                // A version number that was changed explicitly, including a change to any of its
                // parts, is kept; only an untouched one is overwritten.
                if (!versionNumberProperty.ModifiedRecursive)
                {
                    var model = (ItemType as IModelItemTypeInternal).Model as IModelInternal;

                    // Without a platform provider the version number stays as it is and is not
                    // marked for commit.
                    if (model.PlatformProvider != null)
                    {
                        var versionNumber = versionNumberProperty.Value as IModelVersionNumber;
                        // Reads the executing assembly's file version into the existing version
                        // number object rather than setting a new property value.
                        model.PlatformProvider.ReadVersionNumberFromExecutingAssembly(Cafe.Platform.AssemblyVersionKind.FileVersion, versionNumber);
                        // The property is marked explicitly so the stamped version is committed
                        // together with this item.
                        versionNumberProperty.MarkedForCommit = true;
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets a list, and through groups their child lists, before a new comparison. Three
        /// kinds of entry are deleted: those marked Removed last pass, those flagged for removal,
        /// and groups outside the sync scope. Every survivor gets IsProcessed false and ChangeKind
        /// None. Each Update*SyncItems method calls this first, so its later IsProcessed check
        /// shows which entries no model item matched.
        /// </summary>
        public static void PrepareSyncItemsForUpdate(IListMapModelItemInternal syncItems)
        {
            // Removals are collected and applied after the loop so the list is not altered while
            // it is being enumerated.
            IList<ISyncItem> syncItemsToRemove = new List<ISyncItem>();

            foreach (ISyncItem syncItem in syncItems)
            {
                // An entry dropped here is gone; if the model item with that id still exists, the
                // comparison that follows creates it again as Added.
                if ((syncItem.ChangeKind == ChangeKind.Removed) || syncItem.SyncActionKind.HasFlag(SyncActionKind.Remove))
                {
                    syncItemsToRemove.Add(syncItem);
                }
                else
                {
                    syncItem.IsProcessed = false;
                    syncItem.ChangeKind = ChangeKind.None;

                    // Only surviving groups are checked for scope; an out-of-scope group is
                    // deleted together with all its children, without recursing.
                    if (syncItem is ISyncItemGroup)
                    {
                        var syncItemGroup = syncItem as ISyncItemGroup;

                        if (syncItemGroup.IsOutOfSyncScope)
                        {
                            syncItemsToRemove.Add(syncItem);
                        }
                        else
                        {
                            // Recursion gives child lists the same treatment, so a kept group
                            // keeps only its live children, with cleared flags.
                            PrepareSyncItemsForUpdate(syncItemGroup.SyncItems as IListMapModelItemInternal);
                        }
                    }
                }

                // Runs for every entry, including those about to be removed, so no SyncActionKind
                // from the last pass survives.
                syncItem.SyncActionKind = SyncActionKind.None;
            }

            foreach (var syncItemToRemove in syncItemsToRemove)
            {
                syncItems.Remove(syncItemToRemove);
            }
        }

        /// <summary>
        /// Compares one flat category list with the model's categories of the same kind. After the
        /// reset, each category is matched by id. A missing entry is created as Added, a differing
        /// ModificationDateUtc is copied and marked Modified, and an equal one is Unmodified.
        /// Entries that no category matched become Removed. Example: entries A (date t1) and B
        /// against categories A (date t2) and C give A Modified with date t2, C Added and B
        /// Removed.
        /// </summary>
        public static void UpdateCategorySyncItems(IListMapModelItemInternal syncItems, IListMapModelItemInternal categories, LatteItemKind itemKind, ISyncPartnerData syncPartnerData, bool syncVisibleItemsOnly)
        {
            var methodId = Log.WriteEnter(MethodBase.GetCurrentMethod());

            // Log.Enabled guards the per-item dumps so the lists are only walked when logging is
            // on; the same before and after pattern repeats in every Update method.
            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "Before updating sync items of kind " + itemKind);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Category id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "Old sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "Old sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "Old sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            // Must run before matching: it leaves every surviving entry unprocessed, which the
            // sweep below relies on to find unmatched ones.
            PrepareSyncItemsForUpdate(syncItems);

            foreach (ICategory category in categories)
            {
                ISyncItem syncItem = syncItems[category.Id] as ISyncItem;

                if (syncItem == null)
                {
                    // Writing the minimum date back into the category keeps it equal to the new
                    // entry's date, so the next pass sees Unmodified instead of Modified.
                    if (category.ModificationDateUtc == DateTime.MinValue)
                    {
                        Log.Write(LogImportance.High, "Initializing modification date UTC of category " + category.Id);
                        category.ModificationDateUtc = SyncItemConstants.MinModificationDateUtc;
                    }

                    // The parent property's id is handed to CreateSyncItem and replaced by the
                    // category id right after.
                    var syncPartnerDataProperty = (syncItems as INamedModelObjectInternal).ParentObject as IModelProperty;

                    // The kind comes from the category, not from itemKind, so the new entry goes
                    // to the list matching the category's own kind.
                    syncItem = syncPartnerData.CreateSyncItem(category.ItemKind, syncPartnerDataProperty.Id);
                    syncItem.Id = category.Id;
                    syncItem.ModificationDateUtc = category.ModificationDateUtc;
                    syncItem.ChangeKind = ChangeKind.Added;

                    // Adding at once means a later category with the same id finds this entry and
                    // is compared instead of being added again.
                    syncItems.Add(syncItem);
                }
                else
                {
                    if (syncItem.ModificationDateUtc != category.ModificationDateUtc)
                    {
                        syncItem.ModificationDateUtc = category.ModificationDateUtc;
                        syncItem.ChangeKind = ChangeKind.Modified;
                    }
                    else
                    {
                        syncItem.ChangeKind = ChangeKind.Unmodified;
                    }
                }

                // Marks the entry as seen so the sweep below does not flag it Removed.
                syncItem.IsProcessed = true;
            }

            // Sweep: any entry still unprocessed after the category loop had no matching category.
            foreach (ISyncItem syncItem in syncItems)
            {
                if (!syncItem.IsProcessed)
                {
                    syncItem.ChangeKind = ChangeKind.Removed;
                    syncItem.IsProcessed = true;
                }

                // A Removed entry usually has no category, so its scope flag keeps its earlier
                // value; only entries with a live category have it recomputed.
                var category = categories[syncItem.Id] as ICategory;

                if (category != null)
                {
                    // With syncVisibleItemsOnly false every category stays in scope; with true
                    // only hidden ones leave it. For flat entries the flag is only recorded, since
                    // PrepareSyncItemsForUpdate deletes out-of-scope groups only.
                    syncItem.IsOutOfSyncScope = syncVisibleItemsOnly && !category.IsVisible;
                }
            }

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "After updating sync items of kind " + itemKind);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Category id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "New sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "New sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "New sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), methodId);
        }

        /// <summary>
        /// Compares the activity-day groups with the model for each day from FromSyncDate to
        /// TillSyncDate, then compares each group's activities through UpdateActivitySyncItems.
        /// Groups whose day is older than the last maxSyncDays days ending at TillSyncDate are
        /// flagged out of scope, so the next PrepareSyncItemsForUpdate deletes them.
        /// </summary>
        public static void UpdateActivityDaySyncItems(IListMapModelItemInternal syncItems, IActivityDays activityDays, ISyncPartnerData syncPartnerData, int maxSyncDays)
        {
            var methodId = Log.WriteEnter(MethodBase.GetCurrentMethod());

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "Before updating sync items of kind " + LatteItemKind.ActivityDay);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Activity day id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "Old sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "Old sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "Old sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            // This also drops groups that the previous pass put out of scope, together with all
            // their activity children.
            PrepareSyncItemsForUpdate(syncItems);

            var oneDayTimeSpan = TimeSpan.FromDays(1);

            // Inclusive at both ends. If FromSyncDate is later than TillSyncDate, no day is
            // visited and every existing group ends up Removed.
            for (var syncDate = syncPartnerData.FromSyncDate; syncDate <= syncPartnerData.TillSyncDate; syncDate += oneDayTimeSpan)
            {
                ISyncItemGroup syncItemGroup = null;

                // Passing false and checking for null means days without an activity day in the
                // model get no group.
                var activityDay = activityDays.CreateOrGetActivityDay(syncDate, false);

                // Example: with FromSyncDate on day 1 and TillSyncDate on day 3, days 1, 2 and 3
                // are looked up, and only those present in the model get a group.
                if (activityDay != null)
                {
                    syncItemGroup = syncItems[activityDay.Id] as ISyncItemGroup;

                    if (syncItemGroup == null)
                    {
                        var syncPartnerDataProperty = (syncItems as INamedModelObjectInternal).ParentObject as IModelProperty;

                        syncItemGroup = syncPartnerData.CreateSyncItemGroup(LatteItemKind.ActivityDay, syncPartnerDataProperty.Id);
                        syncItemGroup.Id = activityDay.Id;
                        syncItemGroup.ModificationDateUtc = activityDay.ModificationDateUtc;
                        syncItemGroup.ChangeKind = ChangeKind.Added;

                        syncItems.Add(syncItemGroup);
                    }
                    else
                    {
                        if (syncItemGroup.ModificationDateUtc != activityDay.ModificationDateUtc)
                        {
                            syncItemGroup.ModificationDateUtc = activityDay.ModificationDateUtc;
                            syncItemGroup.ChangeKind = ChangeKind.Modified;
                        }
                        else
                        {
                            syncItemGroup.ChangeKind = ChangeKind.Unmodified;
                        }
                    }

                    syncItemGroup.IsProcessed = true;
                }
            }

            // Cutoff of the scope window. With TillSyncDate on day 10 and maxSyncDays 7 this is
            // day 4, so days 4 through 10, seven days, stay in scope and anything earlier is out.
            // maxSyncDays 1 leaves only TillSyncDate itself.
            var syncPartnerDataToSyncDate = syncPartnerData.TillSyncDate - TimeSpan.FromDays(maxSyncDays - 1);

            // Each group, seen or not, has its scope recomputed from the date in its id and its
            // children compared again.
            foreach (ISyncItemGroup syncItemGroup in syncItems)
            {
                if (!syncItemGroup.IsProcessed)
                {
                    syncItemGroup.ChangeKind = ChangeKind.Removed;
                    syncItemGroup.IsProcessed = true;
                }

                var syncDate = activityDays.ConvertActivityDayIdToDate(syncItemGroup.Id);
                // The scope depends only on the date, not on whether the day was seen, so a
                // Removed group can still be in scope.
                syncItemGroup.IsOutOfSyncScope = syncDate < syncPartnerDataToSyncDate;

                var activityDayId = syncItemGroup.Id;
                // For a Removed group this lookup can return null; UpdateActivitySyncItems reads
                // the day only when the group is not Removed.
                var activityDay = activityDays.CreateOrGetActivityDay(activityDayId, false);
                // Children take the group's scope flag, so a day outside the window takes all its
                // activities out of scope too.
                UpdateActivitySyncItems(syncItemGroup, activityDay, syncItemGroup.IsOutOfSyncScope);
            }

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "After updating sync items of kind " + LatteItemKind.ActivityDay);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Activity day id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "New sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "New sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "New sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), methodId);
        }

        /// <summary>
        /// Compares one day's activities with the child list of its group. New activities become
        /// Added, changed dates Modified and equal dates Unmodified; unmatched children become
        /// Removed. Every child gets the isOutOfSyncScope passed in.
        /// </summary>
        public static void UpdateActivitySyncItems(ISyncItemGroup syncItemGroup, IActivityDay activityDay, bool isOutOfSyncScope)
        {
            var methodId = Log.WriteEnter(MethodBase.GetCurrentMethod());

            IListMapModelItemInternal syncItems = syncItemGroup.SyncItems as IListMapModelItemInternal;

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "Before updating sync items of kind " + LatteItemKind.Activity);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Activity id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "Old sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "Old sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "Old sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            // Reset first; a child flagged for removal last pass disappears here.
            PrepareSyncItemsForUpdate(syncItems);

            // For a Removed group activityDay is not read at all, so every surviving child ends up
            // Removed in the sweep below.
            if (syncItemGroup.ChangeKind != ChangeKind.Removed)
            {
                foreach (IActivity activity in activityDay.Activities)
                {
                    ISyncItem syncItem = syncItems[activity.Id] as ISyncItem;

                    if (syncItem == null)
                    {
                        if (activity.ModificationDateUtc == DateTime.MinValue)
                        {
                            // Same write-back as for categories: the activity's own date is set so
                            // the next comparison matches.
                            activity.ModificationDateUtc = SyncItemConstants.MinModificationDateUtc;
                        }

                        var syncPartnerDataProperty = (syncItems as INamedModelObjectInternal).ParentObject as IModelProperty;

                        // The child is created by the group itself, with LatteItemKind.Activity.
                        syncItem = syncItemGroup.CreateSyncItem(LatteItemKind.Activity, syncPartnerDataProperty.Id);
                        syncItem.Id = activity.Id;
                        syncItem.ModificationDateUtc = activity.ModificationDateUtc;
                        syncItem.ChangeKind = ChangeKind.Added;

                        syncItems.Add(syncItem);
                    }
                    else
                    {
                        if (syncItem.ModificationDateUtc != activity.ModificationDateUtc)
                        {
                            syncItem.ModificationDateUtc = activity.ModificationDateUtc;
                            syncItem.ChangeKind = ChangeKind.Modified;
                        }
                        else
                        {
                            syncItem.ChangeKind = ChangeKind.Unmodified;
                        }
                    }

                    syncItem.IsOutOfSyncScope = isOutOfSyncScope;
                    syncItem.IsProcessed = true;
                }
            }

            foreach (ISyncItem syncItem in syncItems)
            {
                // Unmatched children also get the group's scope, so all children of one group
                // share the same flag after this call.
                if (!syncItem.IsProcessed)
                {
                    syncItem.ChangeKind = ChangeKind.Removed;
                    syncItem.IsOutOfSyncScope = isOutOfSyncScope;
                }
            }

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "After updating sync items of kind " + LatteItemKind.Activity);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Activity id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "New sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "New sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "New sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), methodId);
        }

        /// <summary>
        /// Compares the favorite-activity groups with the day view side pane. Only tabs of kind
        /// FavoriteActivities or ActivityMemory get a group, keyed by tab id. All groups compare
        /// against the descriptor's single ModificationDateUtc, so one change to that date marks
        /// every existing group Modified at once. Each group's favorite activities are then
        /// compared through UpdateFavoriteActivitySyncItems.
        /// </summary>
        public static void UpdateFavoriteActivityGroupSyncItems(IListMapModelItemInternal syncItems, IDayViewSidePaneDescriptor dayViewSidePaneDescriptor, ISyncPartnerData syncPartnerData, bool syncVisibleItemsOnly)
        {
            var methodId = Log.WriteEnter(MethodBase.GetCurrentMethod());

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "Before updating sync items of kind " + LatteItemKind.FavoriteActivityGroup);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Favorite activity group id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "Old sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "Old sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "Old sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            PrepareSyncItemsForUpdate(syncItems);

            // Walks the tabs in side-pane order; only the two favorite-list kinds become groups.
            foreach (IDayViewSidePaneTabDescriptor sidePaneTabDescriptor in dayViewSidePaneDescriptor.SidePaneTabDescriptors)
            {
                // Tabs of other kinds are skipped; a group whose tab changed to another kind is
                // not seen and becomes Removed.
                if ((sidePaneTabDescriptor.Kind == DayViewSidePaneTabDescriptorKind.FavoriteActivities) ||
                    (sidePaneTabDescriptor.Kind == DayViewSidePaneTabDescriptorKind.ActivityMemory))
                {
                    ISyncItemGroup syncItemGroup = syncItems[sidePaneTabDescriptor.Id] as ISyncItemGroup;

                    if (syncItemGroup == null)
                    {
                        var syncPartnerDataProperty = (syncItems as INamedModelObjectInternal).ParentObject as IModelProperty;

                        syncItemGroup = syncPartnerData.CreateSyncItemGroup(LatteItemKind.FavoriteActivityGroup, syncPartnerDataProperty.Id);
                        syncItemGroup.Id = sidePaneTabDescriptor.Id;
                        // The date comes from the whole side pane descriptor, not from the tab.
                        syncItemGroup.ModificationDateUtc = dayViewSidePaneDescriptor.ModificationDateUtc;
                        syncItemGroup.ChangeKind = ChangeKind.Added;

                        syncItems.Add(syncItemGroup);
                    }
                    else
                    {
                        if (syncItemGroup.ModificationDateUtc != dayViewSidePaneDescriptor.ModificationDateUtc)
                        {
                            syncItemGroup.ModificationDateUtc = dayViewSidePaneDescriptor.ModificationDateUtc;
                            syncItemGroup.ChangeKind = ChangeKind.Modified;
                        }
                        else
                        {
                            syncItemGroup.ChangeKind = ChangeKind.Unmodified;
                        }
                    }

                    syncItemGroup.IsProcessed = true;
                }
            }

            foreach (ISyncItemGroup syncItemGroup in syncItems)
            {
                if (!syncItemGroup.IsProcessed)
                {
                    syncItemGroup.ChangeKind = ChangeKind.Removed;
                }

                // Null when the tab is gone, which leaves the scope flag as it was.
                IDayViewSidePaneTabDescriptor sidePaneTabDescriptor = dayViewSidePaneDescriptor.SidePaneTabDescriptors[syncItemGroup.Id];

                if (sidePaneTabDescriptor != null)
                {
                    // Example: with syncVisibleItemsOnly true a hidden tab takes its group out of
                    // scope, and the next PrepareSyncItemsForUpdate deletes that group with all
                    // its children.
                    syncItemGroup.IsOutOfSyncScope = syncVisibleItemsOnly && !sidePaneTabDescriptor.IsVisible;
                }

                // A null list is passed only for a tab that no longer exists. Its group was not
                // seen above and so is Removed, and UpdateFavoriteActivitySyncItems does not read
                // the list in that case.
                IFavoriteActivityList favoriteActivityList = sidePaneTabDescriptor != null ?
                                                             sidePaneTabDescriptor.FavoriteActivityList : null;

                UpdateFavoriteActivitySyncItems(syncItemGroup, favoriteActivityList);
            }

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "After updating sync items of kind " + LatteItemKind.FavoriteActivityGroup);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Favorite activity group id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "New sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "New sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "New sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), methodId);
        }

        /// <summary>
        /// Compares one tab's favorite activities with its group's children in the same Added,
        /// Modified, Unmodified and Removed pattern. It uses the same MinValue write-back for
        /// favorites without a date.
        /// </summary>
        public static void UpdateFavoriteActivitySyncItems(ISyncItemGroup syncItemGroup, IFavoriteActivityList favoriteActivityList)
        {
            var methodId = Log.WriteEnter(MethodBase.GetCurrentMethod());

            IListMapModelItemInternal syncItems = syncItemGroup.SyncItems as IListMapModelItemInternal;

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "Before updating sync items of kind " + LatteItemKind.FavoriteActivity);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Favorite activity id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "Old sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "Old sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "Old sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            PrepareSyncItemsForUpdate(syncItems);

            // A Removed group skips the loop, so favoriteActivityList may be null here and every
            // child becomes Removed.
            if (syncItemGroup.ChangeKind != ChangeKind.Removed)
            {
                foreach (IFavoriteActivity favoriteActivity in favoriteActivityList.FavoriteActivities)
                {
                    ISyncItem syncItem = syncItems[favoriteActivity.Id] as ISyncItem;

                    if (syncItem == null)
                    {
                        if (favoriteActivity.ModificationDateUtc == DateTime.MinValue)
                        {
                            favoriteActivity.ModificationDateUtc = SyncItemConstants.MinModificationDateUtc;
                        }

                        var syncPartnerDataProperty = (syncItems as INamedModelObjectInternal).ParentObject as IModelProperty;

                        syncItem = syncItemGroup.CreateSyncItem(LatteItemKind.FavoriteActivity, syncPartnerDataProperty.Id);
                        syncItem.Id = favoriteActivity.Id;
                        syncItem.ModificationDateUtc = favoriteActivity.ModificationDateUtc;
                        syncItem.ChangeKind = ChangeKind.Added;

                        syncItems.Add(syncItem);
                    }
                    else
                    {
                        if (syncItem.ModificationDateUtc != favoriteActivity.ModificationDateUtc)
                        {
                            syncItem.ModificationDateUtc = favoriteActivity.ModificationDateUtc;
                            syncItem.ChangeKind = ChangeKind.Modified;
                        }
                        else
                        {
                            syncItem.ChangeKind = ChangeKind.Unmodified;
                        }
                    }

                    syncItem.IsProcessed = true;
                }
            }

            foreach (ISyncItem syncItem in syncItems)
            {
                if (!syncItem.IsProcessed)
                {
                    syncItem.ChangeKind = ChangeKind.Removed;
                }

                // All children, matched or not, copy the group's scope flag, which
                // UpdateFavoriteActivityGroupSyncItems sets before calling this.
                syncItem.IsOutOfSyncScope = syncItemGroup.IsOutOfSyncScope;
            }

            if (Log.Enabled)
            {
                Log.Write(LogImportance.High, "After updating sync items of kind " + LatteItemKind.FavoriteActivity);

                foreach (ISyncItem syncItem in syncItems)
                {
                    Log.Write(LogImportance.High, "Favorite activity id = " + syncItem.Id);
                    Log.Write(LogImportance.High, "New sync item modification date UTC = " + DateTimeUtil.ToDisplayText(syncItem.ModificationDateUtc, DateFormat.Full, TimeFormat.Millis));
                    Log.Write(LogImportance.High, "New sync item change kind = " + syncItem.ChangeKind);
                    Log.Write(LogImportance.High, "New sync item out of sync scope = " + syncItem.IsOutOfSyncScope);
                }
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), methodId);
        }

        /// <summary>
        /// Applies incoming transport items for one kind to the local model, guided by the
        /// SyncActionKind flags already on the matching sync items. Add inserts an item missing
        /// locally, and Modify updates an existing one through UpdateFrom with SkipReadOnly and
        /// Strict. A separate pass over the sync items then deletes Remove-flagged model items.
        /// This must run before the next Update*SyncItems call for the kind, because that call
        /// resets all flags.
        /// </summary>
        public static void UpdateLatteModel(ILatteModel latteModel, ISyncPartnerData partnerData, TransportItem[] transportItems, LatteItemKind itemKind)
        {
            var methodId = Log.WriteEnter(MethodBase.GetCurrentMethod());

            Log.WriteInput("itemKind", itemKind.ToString());

            // The list comes from GetSyncItems, so only the eight kinds it maps have a list; other
            // kinds fall through the switch below.
            IListMapModelItem syncItems = partnerData.GetSyncItems(itemKind);

            switch (itemKind)
            {
                case LatteItemKind.WorkType:
                case LatteItemKind.Project:
                case LatteItemKind.CollaborationType:
                case LatteItemKind.Person:
                case LatteItemKind.HourlyRate:
                case LatteItemKind.LeaveType:

                    ICategoryDictionary categoryDictionary = latteModel.CategoryDictionary;
                    IListMapModelItem categories = categoryDictionary.GetCategories(itemKind);

                    if (transportItems != null)
                    {
                        foreach (TransportItem transportItem in transportItems)
                        {
                            // On the Add path this category object is inserted itself; on the
                            // Modify path it only serves as the source for UpdateFrom.
                            var category = TransportFactory.ToModelItem(categories, transportItem, false) as ICategory;

                            // The lookup uses the incoming category's id, so a sync entry is
                            // expected for every transported item.
                            ISyncItem syncItem = syncItems[category.Id] as ISyncItem;

                            // Add is checked before Modify. An entry with both flags is added when
                            // the category is missing, and goes through the Modify branch when it
                            // already exists.
                            if (syncItem.SyncActionKind.HasFlag(SyncActionKind.Add) && !categories.ContainsId(category.Id))
                            {
                                // An item that is there already is updated below instead of being
                                // inserted twice.
                                if (!categories.ContainsId(category.Id))
                                {
                                    categories.Add(category);
                                }
                            }
                            else if (syncItem.SyncActionKind.HasFlag(SyncActionKind.Modify))
                            {
                                var categoryToUpdate = categories[category.Id] as ICategory;

                                if (categories.ContainsId(category.Id))
                                {
                                    categoryToUpdate.UpdateFrom(category, UpdateMode.SkipReadOnly | UpdateMode.Strict);
                                }
                            }

                            // The sync entry takes the incoming date, so the next comparison
                            // checks the local category against the date that arrived with the
                            // transport item.
                            syncItem.ModificationDateUtc = category.ModificationDateUtc;
                        }
                    }

                    // Removals run after all additions and updates and cover every entry of the
                    // list, whether or not a transport item was sent for it.
                    foreach (ISyncItem syncItem in syncItems)
                    {
                        if (syncItem.SyncActionKind.HasFlag(SyncActionKind.Remove))
                        {
                            var category = categories[syncItem.Id] as ICategory;
                            categories.Remove(category);
                        }
                    }

                    break;

                // Activity days are applied per activity. A transported day counts only if a group
                // exists for it, and each of its activities only if its child entry exists and is
                // not flagged Remove.
                case LatteItemKind.ActivityDay:

                    IActivityDays activityDays = latteModel.ActivityDays;
                    // The day property's type is needed to build an IActivityDay from the
                    // transport item.
                    var activityDayItemType = (activityDays as IModelItem).ItemType.PropertyTypes[ActivityDaysConstants.IdDay] as IModelItemPropertyType;

                    // Keyed by day id, so each day that received an added activity is sorted once
                    // at the end, however many activities it got.
                    IDictionary<string, IActivityDay> changedActivityDays = new Dictionary<string, IActivityDay>();

                    if (transportItems != null)
                    {
                        foreach (TransportItem transportItem in transportItems)
                        {
                            var activityDay = TransportFactory.ToModelItem(activityDayItemType, transportItem) as IActivityDay;

                            var activityDaySyncItem = syncItems[activityDay.Id] as ISyncItemGroup;

                            if (activityDaySyncItem != null)
                            {
                                // Uses true, while every lookup in this class that checks for null
                                // passes false.
                                var activityDayToUpdate = activityDays.CreateOrGetActivityDay(activityDay.Id, true);

                                foreach (IActivity activity in activityDay.Activities)
                                {
                                    var activitySyncItem = activityDaySyncItem.SyncItems[activity.Id];

                                    // A Remove flag wins over Add and Modify: such an activity is
                                    // skipped here and deleted in the removal pass.
                                    if ((activitySyncItem != null) && !activitySyncItem.SyncActionKind.HasFlag(SyncActionKind.Remove))
                                    {
                                        // An activity that is there already is updated below.
                                        if (activitySyncItem.SyncActionKind.HasFlag(SyncActionKind.Add) && !activityDayToUpdate.Activities.ContainsId(activity.Id))
                                        {
                                            if (!activityDayToUpdate.Activities.ContainsId(activity.Id))
                                            {
                                                // Adds the transported activity object itself. Only
                                                // these additions, not modifications, put the day on
                                                // the re-sort list.
                                                activityDayToUpdate.Activities.Add(activity);
                                                changedActivityDays[activityDayToUpdate.Id] = activityDayToUpdate;
                                            }
                                        }
                                        else if (activitySyncItem.SyncActionKind.HasFlag(SyncActionKind.Modify))
                                        {
                                            // Looked up by id in the local day; a missing activity
                                            // leaves nothing to update.
                                            var activityToUpdate = activityDayToUpdate.Activities[activity.Id];

                                            if (activityToUpdate != null)
                                            {
                                                activityToUpdate.UpdateFrom(activity, UpdateMode.SkipReadOnly | UpdateMode.Strict);
                                            }
                                        }

                                        // As with categories, the child entry takes the incoming
                                        // date for the next comparison.
                                        activitySyncItem.ModificationDateUtc = activity.ModificationDateUtc;
                                    }
                                }
                            }
                        }
                    }

                    // Removals scan every group's children, so an activity flagged Remove is
                    // deleted even if its day was not in transportItems.
                    foreach (ISyncItemGroup activityDaySyncItem in syncItems)
                    {
                        foreach (ISyncItem syncItem in activityDaySyncItem.SyncItems)
                        {
                            if (syncItem.SyncActionKind.HasFlag(SyncActionKind.Remove))
                            {
                                var activityDayToUpdate = activityDays.CreateOrGetActivityDay(activityDaySyncItem.Id, false);

                                // Null means the day does not exist locally, leaving nothing to
                                // remove.
                                if (activityDayToUpdate != null)
                                {
                                    var activityToDelete = activityDayToUpdate.Activities[syncItem.Id];
                                    activityDayToUpdate.Activities.Remove(activityToDelete);
                                }
                            }
                        }
                    }

                    // Sorting after all insertions, not after each one, sorts each changed day
                    // once.
                    foreach (var changedActivityDay in changedActivityDays)
                    {
                        changedActivityDay.Value.Activities.Sort();
                    }

                    break;

                // Side pane tabs: a transported tab is applied only if a group exists for it.
                // Missing tabs are created and inserted, and their favorite activities are added
                // or updated according to their child entries.
                case LatteItemKind.FavoriteActivityGroup:

                    IDayViewSidePaneDescriptor dayViewSidePaneDescriptor = latteModel.DayViewSidePaneDescriptor;
                    IListMapModelItem sidePaneTabDescriptors = dayViewSidePaneDescriptor.SidePaneTabDescriptors as IListMapModelItem;

                    IDictionary<string, IFavoriteActivityList> changedFavoriteActivityLists = new Dictionary<string, IFavoriteActivityList>();

                    if (transportItems != null)
                    {
                        // Position of the last tab matched or inserted, so new tabs follow it and
                        // keep the incoming order. Example: with local tabs X, Y and incoming X,
                        // N, X sits at index 0, so N goes to index 1, giving X, N, Y. A new tab
                        // arriving first goes to index 0.
                        int lastSyncItemIndex = -1;

                        foreach (TransportItem transportItem in transportItems)
                        {
                            var sidePaneTab = TransportFactory.ToModelItem(sidePaneTabDescriptors, transportItem, false) as IDayViewSidePaneTabDescriptor;

                            var sidePaneTabSyncItem = syncItems[sidePaneTab.Id] as ISyncItemGroup;

                            // A tab with no sync group is skipped entirely, including its
                            // favorites.
                            if (sidePaneTabSyncItem != null)
                            {
                                var sidePaneTabDescriptorToUpdate = sidePaneTabDescriptors[sidePaneTab.Id] as IDayViewSidePaneTabDescriptor;

                                if (sidePaneTabDescriptorToUpdate == null)
                                {
                                    // A new tab copies Id, Kind, Title and IsVisible from the
                                    // incoming one and gets its own new favorite list; the
                                    // incoming favorites are then added one by one below.
                                    sidePaneTabDescriptorToUpdate = dayViewSidePaneDescriptor.CreateSidePaneTabDescriptor();
                                    sidePaneTabDescriptorToUpdate.Id = sidePaneTab.Id;
                                    sidePaneTabDescriptorToUpdate.Kind = sidePaneTab.Kind;
                                    sidePaneTabDescriptorToUpdate.Title = sidePaneTab.Title;
                                    sidePaneTabDescriptorToUpdate.IsVisible = sidePaneTab.IsVisible;
                                    sidePaneTabDescriptorToUpdate.FavoriteActivityList = sidePaneTabDescriptorToUpdate.CreateFavoriteActivityList();
                                    dayViewSidePaneDescriptor.SidePaneTabDescriptors.Insert(++lastSyncItemIndex, sidePaneTabDescriptorToUpdate);
                                }
                                else
                                {
                                    // An existing tab moves the insertion point to its current
                                    // index, wherever that is.
                                    lastSyncItemIndex = dayViewSidePaneDescriptor.SidePaneTabDescriptors.IndexOf(sidePaneTabDescriptorToUpdate);
                                }

                                foreach (IFavoriteActivity favoriteActivity in sidePaneTab.FavoriteActivityList.FavoriteActivities)
                                {
                                    var favoriteActivitySyncItem = sidePaneTabSyncItem.SyncItems[favoriteActivity.Id];

                                    if (favoriteActivitySyncItem != null)
                                    {
                                        // Add inserts only when the favorite is missing; unlike
                                        // with categories, an Add entry whose favorite already
                                        // exists is not updated.
                                        if (favoriteActivitySyncItem.SyncActionKind.HasFlag(SyncActionKind.Add))
                                        {
                                            if (!sidePaneTabDescriptorToUpdate.FavoriteActivityList.FavoriteActivities.ContainsId(favoriteActivity.Id))
                                            {
                                                sidePaneTabDescriptorToUpdate.FavoriteActivityList.FavoriteActivities.Add(favoriteActivity);
                                                changedFavoriteActivityLists[sidePaneTabDescriptorToUpdate.FavoriteActivityList.Id] = sidePaneTabDescriptorToUpdate.FavoriteActivityList;
                                            }
                                        }
                                        else
                                            if (favoriteActivitySyncItem.SyncActionKind.HasFlag(SyncActionKind.Modify))
                                            {
                                                var favoriteActivityToUpdate = sidePaneTabDescriptorToUpdate.FavoriteActivityList.FavoriteActivities[favoriteActivity.Id];

                                                if (favoriteActivityToUpdate != null)
                                                {
                                                    // A StartTime change puts the list on the re-sort
                                                    // list; changes to other fields do not.
                                                    if (favoriteActivityToUpdate.StartTime != favoriteActivity.StartTime)
                                                    {
                                                        changedFavoriteActivityLists[sidePaneTabDescriptorToUpdate.FavoriteActivityList.Id] = sidePaneTabDescriptorToUpdate.FavoriteActivityList;
                                                    }

                                                    favoriteActivityToUpdate.UpdateFrom(favoriteActivity, UpdateMode.SkipReadOnly | UpdateMode.Strict);
                                                }
                                            }

                                        // The child entry takes the incoming date so the next
                                        // comparison checks against it.
                                        favoriteActivitySyncItem.ModificationDateUtc = favoriteActivity.ModificationDateUtc;
                                    }
                                }
                            }
                        }
                    }

                    foreach (ISyncItemGroup sidePaneTabSyncItem in syncItems)
                    {
                        // A Remove flag on the group removes the whole tab, and its child entries
                        // are then not looked at.
                        if (sidePaneTabSyncItem.SyncActionKind.HasFlag(SyncActionKind.Remove))
                        {
                            var sidePaneTabToRemove = sidePaneTabDescriptors[sidePaneTabSyncItem.Id] as IDayViewSidePaneTabDescriptor;
                            sidePaneTabDescriptors.Remove(sidePaneTabToRemove);
                        }
                        else
                        {
                            // For a kept tab, each Remove-flagged child deletes the matching
                            // favorite from the local list.
                            foreach (ISyncItem syncItem in sidePaneTabSyncItem.SyncItems)
                            {
                                if (syncItem.SyncActionKind.HasFlag(SyncActionKind.Remove))
                                {
                                    var sidePaneTabToUpdate = sidePaneTabDescriptors[sidePaneTabSyncItem.Id] as IDayViewSidePaneTabDescriptor;

                                    // Null when the tab does not exist locally, leaving nothing to
                                    // remove.
                                    if (sidePaneTabToUpdate != null)
                                    {
                                        IFavoriteActivityList favoriteActivityListToUpdate = sidePaneTabToUpdate.FavoriteActivityList;
                                        IFavoriteActivity favoriteActivityToRemove = favoriteActivityListToUpdate.FavoriteActivities[syncItem.Id];
                                        favoriteActivityListToUpdate.FavoriteActivities.Remove(favoriteActivityToRemove);
                                    }
                                }
                            }
                        }
                    }

                    // Each changed list is sorted once, keyed by the list's own id.
                    foreach (var changedFavoriteActivityList in changedFavoriteActivityLists)
                    {
                        changedFavoriteActivityList.Value.FavoriteActivities.Sort();
                    }

                    break;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), methodId);
        }

        #endregion
    }

    #endregion
}
