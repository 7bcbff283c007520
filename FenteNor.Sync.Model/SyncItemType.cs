/*
 * Registers the property types behind SyncItem: a DateTime modification time, the ChangeKind and
 * SyncActionKind enums, and the IsOutOfSyncScope and IsProcessed flags.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
  public class SyncItemType : ModelItemType
  {
    public SyncItemType()
      :base(typeof(SyncItem), typeof(ISyncItem) )
    {
      Init();
    }

    /// <summary>
    /// Lets a caller pass other item and collection types while still getting the same five
    /// property types from Init.
    /// </summary>
    public SyncItemType(Type type, Type typeInModelItemCollection)
      :base(type, typeInModelItemCollection)
    {
      Init();
    }

    private void Init()
    {
      // These ids must match the ones SyncItem reads and writes through GetPropertyValue and
      // SetPropertyValue.
      base.AddPropertyType(
        SyncItemConstants.IdModificationDateUtc,
        "ModificationDateUtc",
        DataType.DateTime,
        true,
        null, null,
        Accessibility.None,
        true, true, null );

      base.AddEnumValuePropertyType(
        SyncItemConstants.IdChangeKind,
        "ChangeKind",
        typeof( ChangeKind ),
        null, true );

      base.AddEnumValuePropertyType(
        SyncItemConstants.IdSyncActionKind,
        "SyncActionKind",
        typeof(SyncActionKind),
        null, true );

      base.AddPropertyType(
        SyncItemConstants.IdIsOutOfSyncScope,
        "IsOutOfSyncScope",
        DataType.Boolean,
        true,
        null,
        null,
        Accessibility.None,
        false, true, null );

      base.AddPropertyType(
        SyncItemConstants.IdIsProcessed,
        "IsProcessed",
        DataType.Boolean,
        false,
        null,
        null,
        Accessibility.None,
        false, true, null );
    }

  }
}
