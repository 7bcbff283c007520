/*
 * Base of the property serializers: the property type, its persistence name and the item
 * serializers around it. Derived classes load and commit the value.
 */
using System.Collections.Generic;

using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model.Serialize
{
  public abstract class AbstractModelPropertySerializer : IModelPropertySerializerInternal
  {
    /// <summary>
    /// Derived serializers created by ModelItemSerializer.AddModelPropertySerializer receive these
    /// four arguments in this order, with itemSerializer set to null for properties that hold
    /// simple values.
    /// </summary>
    protected AbstractModelPropertySerializer( IModelPropertyType propertyType, string persistenceName,
      IModelItemSerializer parentItemSerializer, IModelItemSerializer itemSerializer )
    {
      PropertyType = propertyType;
      PersistenceName = persistenceName;
      ParentItemSerializer = parentItemSerializer;
      ItemSerializer = itemSerializer;
    }

    public DataType SourceDataType { get; set; }
    public bool SaveDefaultValue { get; set; }
    public IModelItemSerializer ParentItemSerializer { get; set; }
    public IModelPropertyType PropertyType { get; set; }
    public IModelItemSerializer ItemSerializer { get; set; }
    public string PersistenceName { get; set; }
    public bool ReloadAfterCommit { get; set; }

    public abstract void Load( IModelPropertyInternal property );

    public abstract void Commit( IModelPropertyInternal property );

    /// <summary>
    /// By default every property agrees to be committed; ModelItemSerializer.Commit skips Commit
    /// for a property only when this returns false.
    /// </summary>
    public virtual bool PreprocessCommit( IModelPropertyInternal property )
    {
      return true;
    }

    public virtual void PostprocessCommit( IModelPropertyInternal property )
    {
    }

    /// <summary>
    /// A lazy iterator over this serializer, unless ExcludePropertySerializers is set, and then
    /// over the item serializer's tree. For example, ExcludePropertySerializers with
    /// PerformRecursive yields only the serializers below this one.
    /// </summary>
    public IEnumerable<IModelObjectSerializer> EnumerateSerializers( EnumerateSerializersMode enumerateMode )
    {
      if( ( enumerateMode & EnumerateSerializersMode.ExcludePropertySerializers ) == 0 )
      {
        yield return this;
      }
      if( ItemSerializer != null && ( enumerateMode & EnumerateSerializersMode.PerformRecursive ) != 0 )
      {
        foreach( IModelObjectSerializer serializer in ItemSerializer.EnumerateSerializers( enumerateMode ) )
        {
          yield return serializer;
        }
      }
    }
  }
}
