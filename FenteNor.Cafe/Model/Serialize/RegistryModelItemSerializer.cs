/*
 * Serializer of an item that is stored as the values of one registry key: each property is one
 * value, read when the property is first used and written when it changed.
 */
using System;

using FenteNor.Cafe.DataTypes;
using Microsoft.Win32;

namespace FenteNor.Cafe.Model.Serialize
{
  /// <summary>
  /// Every item of this serializer maps to the single key at KeyPath under RootKey. Its property
  /// serializers read and write values of that key, and the item's persistence object is just the
  /// key path string.
  /// </summary>
  public class RegistryModelItemSerializer : ModelItemSerializer
  {
    public RegistryModelItemSerializer( IModelItemType modelItemType, RegistryKey rootKey, string keyPath )
      : base( modelItemType )
    {
      RootKey = rootKey;
      KeyPath = keyPath;
    }

    public RegistryKey RootKey { get; private set; }
    public string KeyPath { get; private set; }

    /// <summary>
    /// Adds the serializer of a property stored as the value valueName; sourceDataType is the
    /// kind the value has in the registry.
    /// </summary>
    protected IModelPropertySerializer AddRegistryModelPropertySerializer( string propertyTypeId, string valueName,
      Type propertySerializerType, bool saveDefaultValue, DataType sourceDataType )
    {
      // When no serializer type is given, the property uses RegistryValuePropertySerializer, which
      // takes the key and path back from this serializer.
      IModelPropertySerializer serializer = AddModelPropertySerializer( propertyTypeId, valueName,
        propertySerializerType ?? typeof( RegistryValuePropertySerializer ), false );
      serializer.SaveDefaultValue = saveDefaultValue;
      serializer.SourceDataType = sourceDataType;
      return serializer;
    }

    /// <summary>
    /// The key always stands for the item; values that are missing keep their defaults.
    /// </summary>
    public override PersistenceObject LoadPersistenceObject( IModelPropertyInternal parentProperty )
    {
      // Loading opens no key: the path becomes the inner object, and each property reads its own
      // value later in its Load.
      return new PersistenceObject { InnerPersistenceObject = KeyPath };
    }

    public override object GetCreatePersistenceObject( IModelItemInternal item, bool createIfNull )
    {
      // The path is set only when none is set yet and creation is asked for; otherwise the result
      // may be null.
      if( item.PersistenceObject == null && createIfNull )
      {
        item.PersistenceObject = KeyPath;
      }
      return item.PersistenceObject;
    }

    public override void Delete( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      // Removes the key with all its subkeys; because of the false argument, a missing key is not
      // an error.
      RootKey.DeleteSubKeyTree( KeyPath, false );
    }
  }

  public class RegistryValuePropertySerializer : AbstractModelPropertySerializer
  {
    public RegistryValuePropertySerializer( IModelPropertyType propertyType, string persistenceName,
      IModelItemSerializer parentItemSerializer, IModelItemSerializer itemSerializer )
      : base( propertyType, persistenceName, parentItemSerializer, itemSerializer )
    {
    }

    private RegistryModelItemSerializer RegistrySerializer
    {
      get { return (RegistryModelItemSerializer)ParentItemSerializer; }
    }

    public override void Load( IModelPropertyInternal property )
    {
      using( RegistryKey key = RegistrySerializer.RootKey.OpenSubKey( RegistrySerializer.KeyPath ) )
      {
        // OpenSubKey returns null for a missing key, so a missing key and a missing value both
        // leave the property's current value in place.
        object value = key != null ? key.GetValue( PersistenceName ) : null;
        if( value != null )
        {
          property.ValueInternal = CafeConvert.ToValue( value, SourceDataType, property.PropertyType.DataType );
        }
      }
      // Set after either outcome, so the property counts as loaded and unmodified even when
      // nothing was read.
      property.Loaded = true;
      property.Modified = false;
    }

    public override void Commit( IModelPropertyInternal property )
    {
      // Writes only changed, never-committed or marked properties; CreateSubKey opens the key, or
      // makes it when it is missing.
      if( property.Modified || property.NeverCommitted || property.MarkedForCommit )
      {
        using( RegistryKey key = RegistrySerializer.RootKey.CreateSubKey( RegistrySerializer.KeyPath ) )
        {
          object value = property.ValueInternal;
          if( value == null )
          {
            // A null value removes the registry value instead of storing an empty one; an absent
            // value is not an error.
            key.DeleteValue( PersistenceName, false );
          }
          else if( SourceDataType == DataType.Integer )
          {
            // Integer sources are stored as DWORD; Convert.ToInt32 throws OverflowException for
            // numbers outside the Int32 range.
            key.SetValue( PersistenceName, Convert.ToInt32( value ), RegistryValueKind.DWord );
          }
          else
          {
            key.SetValue( PersistenceName, CafeConvert.ToValue( value, PropertyType.DataType, DataType.String ), RegistryValueKind.String );
          }
        }
      }
      // Flags are reset even when nothing was written, so the next Commit skips the property until
      // it changes again.
      property.Modified = false;
      property.NeverCommitted = false;
      property.MarkedForCommit = false;
    }
  }
}
