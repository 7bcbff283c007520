using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Sync.Model
{
  /// <summary>
  /// Item type for change tracking: modification time, change kind, sync action, scope flag and
  /// processed flag.
  /// </summary>
  public class SyncItemType : ModelItemType
  {
    public SyncItemType()
      :base(typeof(SyncItem), typeof(ISyncItem) )
    {
      Init();
    }

    /// <summary>
    /// Lets derived types such as group types reuse these tracking properties for their own item
    /// classes.
    /// </summary>
    public SyncItemType(Type type, Type typeInModelItemCollection)
      :base(type, typeInModelItemCollection)
    {
      Init();
    }

    private void Init()
    {
      base.AddPropertyType(
        "002A3C28-93DC-4347-96CD-F7A765D15BA3",
        "ModificationDateUtc",
        DataType.DateTime,
        true,
        null, null,
        Accessibility.None,
        true, true, null );

      base.AddEnumValuePropertyType(
        "45824617-84E4-4381-B8D3-9474FBEC9A32",
        "ChangeKind",
        typeof( ChangeKind ),
        null, true );

      base.AddEnumValuePropertyType(
        "89BDDE72-B645-4AA5-9943-034EF62EF9EC",
        "SyncActionKind",
        typeof(SyncActionKind),
        null, true );

      base.AddPropertyType(
        "BA1BBB2A-A29E-468E-A31D-FA6542137EB7",
        "IsOutOfSyncScope",
        DataType.Boolean,
        true,
        null,
        null,
        Accessibility.None,
        false, true, null );

      base.AddPropertyType(
        "7C8BDCD2-00D3-42E5-9D1B-B098637E45ED",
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
