using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Sync.Model
{
  /// <summary>
  /// Shared partner data: version, sync date window, and one non-persisted list of sync items for
  /// each synchronized group.
  /// </summary>
  public class SyncPartnerDataType : ModelItemType
  {
    public SyncPartnerDataType()
      : base( typeof( SyncPartnerData ), typeof( ISyncPartnerData ) )
	  {
      Init();
	  }

		/// <summary>
		/// Lets SyncClientPartnerDataType and similar types extend this one with the same
		/// properties.
		/// </summary>
		public SyncPartnerDataType( Type type, Type typeInModelItemCollection )
				: base( type, typeInModelItemCollection )
		{
			Init();
    }

    private void Init()
    {
      base.AddVersionNumberPropertyType(
          "3A313D6D-A3F4-474F-86FC-244B43D5E99F",
          "VersionNumber",
          true );

      // FromSyncDate and TillSyncDate mark the window of the sync. Their fourth argument is false,
      // unlike the flagged items.
      base.AddPropertyType(
          "16664FAF-AE4C-4A1D-929E-0BB25DF5ADD7",
          "FromSyncDate",
          DataType.DateTime,
          false,
          null, null,
          Accessibility.None,
          false, true, null );

      base.AddPropertyType(
        "22261E3C-F439-4985-8805-365D162298E8",
        "TillSyncDate",
        DataType.DateTime,
        false,
        null, null,
        Accessibility.None,
        false, true, null );

      // Every sync list is NonPersisted for both its list and its items, so the lists exist only
      // in memory and start empty after a reload.
      base.AddListMapModelItemPropertyType(
     "5D00C995-3288-4A96-A7D3-8FB47E3128EF",
     "WorkTypeSyncItems",
     new SyncItemType(),
     PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
     false );

      base.AddListMapModelItemPropertyType(
        "82A66C8B-01B7-46F3-9847-DC930DE3E51B",
        "ProjectSyncItems",
        new SyncItemType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );

      base.AddListMapModelItemPropertyType(
            "FDF255F4-BE74-4B6D-8E4F-E35A81D81D4A",
            "CollaborationTypeSyncItems",
            new SyncItemType(),
            PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
            false );

      base.AddListMapModelItemPropertyType(
        "8AB903C0-5AA5-4468-9A0E-BB617414DE9C",
        "PersonSyncItems",
        new SyncItemType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );

      base.AddListMapModelItemPropertyType(
        "F48427C4-ED56-4AD7-8DDC-128BA1F8D8A2",
        "LeaveTypeSyncItems",
        new SyncItemType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );

      base.AddListMapModelItemPropertyType(
            "A87654F9-8D5E-4E9C-9D93-22792EACC7CA",
            "HourlyRateSyncItems",
            new SyncItemType(),
            PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
            false );

      // The activity lists use group types, so each entry can hold its own child sync items.
      base.AddListMapModelItemPropertyType(
        "A6E9C6BF-CB25-4E2C-988A-048E5173CEC4",
        "FavoriteActivityGroupSyncItems",
        new SyncItemGroupType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );


      base.AddListMapModelItemPropertyType(
        "0E1E8292-8F68-4E04-8E2D-C12D03763DB2",
        "ActivityDaySyncItems",
        new SyncItemGroupType(),
        PersistenceMode.NonPersisted, PersistenceMode.NonPersisted,
        false );
    }

  }
}
