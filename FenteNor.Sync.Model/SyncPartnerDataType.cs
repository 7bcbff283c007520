/*
 * Declares the model type of sync partner data: a version number, the from and till sync dates,
 * and eight list maps of sync items, one for each kind of synchronized data. Six lists hold
 * SyncItemType items. The favorite activity group and activity day lists hold SyncItemGroupType
 * items. Both constructors run Init, so a derived type that passes its own item and collection
 * types gets the same properties.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
  public class SyncPartnerDataType : ModelItemType
  {
    public SyncPartnerDataType()
      : base( typeof( SyncPartnerData ), typeof( ISyncPartnerData ) )
	  {
      Init();
	  }

		/// <summary>
		/// Lets another item class and collection type reuse this item type's full property set.
		/// </summary>
		public SyncPartnerDataType( Type type, Type typeInModelItemCollection )
				: base( type, typeInModelItemCollection )
		{
			Init();
    }

    private void Init()
    {
      base.AddVersionNumberPropertyType(
          SyncPartnerDataConstants.IdVersionNumber,
          "VersionNumber",
          true );

      base.AddPropertyType(
          SyncPartnerDataConstants.IdFromSyncDate,
          "FromSyncDate",
          DataType.DateTime,
          false,
          null, null,
          Accessibility.None,
          false, true, null );

      base.AddPropertyType(
        SyncPartnerDataConstants.IdTillSyncDate,
        "TillSyncDate",
        DataType.DateTime,
        false,
        null, null,
        Accessibility.None,
        false, true, null );

      // Each list gets its own new item type instance, and every list here passes NonPersisted for
      // both persistence arguments.
      base.AddListMapModelItemPropertyType(
     SyncPartnerDataConstants.IdWorkTypeSyncItems,
     "WorkTypeSyncItems",
     new SyncItemType(),
     PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
     false );

      base.AddListMapModelItemPropertyType(
        SyncPartnerDataConstants.IdProjectSyncItems,
        "ProjectSyncItems",
        new SyncItemType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );

      base.AddListMapModelItemPropertyType(
            SyncPartnerDataConstants.IdCollaborationTypeSyncItems,
            "CollaborationTypeSyncItems",
            new SyncItemType(),
            PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
            false );

      base.AddListMapModelItemPropertyType(
        SyncPartnerDataConstants.IdPersonSyncItems,
        "PersonSyncItems",
        new SyncItemType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );

      base.AddListMapModelItemPropertyType(
        SyncPartnerDataConstants.IdLeaveTypeSyncItems,
        "LeaveTypeSyncItems",
        new SyncItemType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );

      base.AddListMapModelItemPropertyType(
            SyncPartnerDataConstants.IdHourlyRateSyncItems,
            "HourlyRateSyncItems",
            new SyncItemType(),
            PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
            false );

      // Group item types are used for this list and the next, unlike the six lists above.
      base.AddListMapModelItemPropertyType(
        SyncPartnerDataConstants.IdFavoriteActivityGroupSyncItems,
        "FavoriteActivityGroupSyncItems",
        new SyncItemGroupType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );


      base.AddListMapModelItemPropertyType(
        SyncPartnerDataConstants.IdActivityDaySyncItems,
        "ActivityDaySyncItems",
        new SyncItemGroupType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );
    }

  }
}
