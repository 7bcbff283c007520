/*
 * Converts model items and their properties into flat TransportItem and TransportProperty records,
 * and converts them back. Outbound, ToTransportItem copies an item's identity and selected
 * properties, and ToTransportProperty recurses into nested items and lists. Inbound, the
 * ToModelItem overloads create fresh instances from the owning property type's item type.
 * ToModelProperty then writes each transport property onto an existing property of that instance,
 * recursing back into ToModelItem for nested items. Value shapes must match in both directions: a
 * string dictionary for localizable strings, a TransportItem for single items and a TransportItem
 * array for list maps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Sync.Model;
using FenteNor.Sync.Model.Serialize;

namespace FenteNor.Sync.Model.Serialize
{
  public class TransportFactory
  {
    /// <summary>
    /// Items that are not IModelItemInternal convert to null and are dropped, so the array can be
    /// shorter than the list. An empty list gives an empty array.
    /// </summary>
    public static TransportItem[] ToTransportItems( IListMapModelItem listMapItem )
    {
      List<TransportItem> itList = new List<TransportItem>();
      TransportItem ti;
      foreach( IModelItem item in listMapItem )
      {
        ti = ToTransportItem( item );
        if( ti != null )
        {
          itList.Add( ti );
        }
      }
      return itList.ToArray();
    }

    /// <summary>
    /// Same null filtering as the list-map overload, applied to a plain list.
    /// </summary>
    public static TransportItem[] ToTransportItems( IList<IModelItem> items )
    {
      List<TransportItem> itList = new List<TransportItem>();
      TransportItem ti;
      foreach( IModelItem item in items )
      {
        ti = ToTransportItem( item );
        if( ti != null )
        {
          itList.Add( ti );
        }
      }
      return itList.ToArray();
    }

    public static ObservableCollection<TransportItem> ToTransportItemsObservableCollection( IListMapModelItem listMapItem )
    {
      ObservableCollection<TransportItem> itList = new ObservableCollection<TransportItem>();
      TransportItem ti;
      foreach( IModelItem item in listMapItem )
      {
        ti = ToTransportItem( item );
        if( ti != null )
        {
          itList.Add( ti );
        }
      }
      return itList;
    }

    /// <summary>
    /// Returns null when the item is not IModelItemInternal. The property type id and name come
    /// from the property that owns the item, so the item's parent object must be an IModelProperty.
    /// </summary>
    public static TransportItem ToTransportItem( IModelItem item )
    {
      TransportItem ti = null;

      IModelItemInternal modelItem = item as IModelItemInternal;
      if( modelItem != null )
      {
        ti = new TransportItem()
        {
          id = item.Id,
          propertyTypeId = (modelItem.ParentObject as IModelProperty).PropertyType.Id,
          propertyTypeName = (modelItem.ParentObject as IModelProperty).PropertyType.Name,
          properties = new List<TransportProperty>()
        };
        IModelPropertyInternal mpi;
        foreach(KeyValuePair<string, IModelPropertyInternal> kvp in modelItem.Properties)
        {
          mpi = kvp.Value;
          // Only synchronizable properties whose HasInitialValue is false are sent. On the
          // receiving side, properties that were skipped keep whatever CreateInstance gave them.
          if( mpi.PropertyType.IsSynchronizable && !mpi.HasInitialValue )
          {
            TransportProperty tp = ToTransportProperty( mpi );
            ti.properties.Add( tp );
          }
        }
      }

      return ti;
    }

    /// <summary>
    /// Returns null for a null property. Each data type gets the value shape that ToModelProperty
    /// casts back to, and a data type not listed leaves value unset.
    /// </summary>
    public static TransportProperty ToTransportProperty( IModelProperty property )
    {
      TransportProperty tp = null;

      if(property !=null)
      {
        
        tp = new TransportProperty()
        {
          id = property.Id,
          propertyTypeId = property.PropertyType.Id,
          propertyTypeName =  property.PropertyType.Name
        };

        switch (property.PropertyType.DataType)
        {
          case DataType.Boolean:
          case DataType.Byte:
          case DataType.DateTime:
          case DataType.Double:
          case DataType.Enum:
          case DataType.Integer:
          case DataType.Single:
          case DataType.String:
          case DataType.VersionNumber:
            tp.value = property.Value;
            break;
          case DataType.LocalizableString:
            // The localized strings are copied key by key into a new dictionary, so the transport
            // holds a plain IDictionary instead of the ModelLocalizableString. A null inner
            // dictionary gives an empty one.
            IDictionary<string, string> localizedStrings = new Dictionary<string, string>();
            ModelLocalizableString mls = property.Value as ModelLocalizableString;
            if (mls.Dictionary != null)
            {
              foreach (KeyValuePair<string, string> kvp in mls.Dictionary)
              {
                localizedStrings[kvp.Key] = kvp.Value;
              }
            }
            tp.value = localizedStrings;
            break;
          case DataType.ModelItem:
            // Nested and referenced items are both serialized in full through ToTransportItem. A
            // value that is not IModelItemInternal gives null.
            tp.value = ToTransportItem(property.Value as IModelItemInternal);
            break;
          case DataType.ModelItemSingleRef:
            tp.value = ToTransportItem(property.Value as IModelItemInternal);
            break;
          case DataType.ModelItemListMap:
            IListMapModelItemInternal ilm = property.Value as IListMapModelItemInternal;
            List<TransportItem> itList = new List<TransportItem>();
            // Each element is added as converted, so null results are kept and the array has one
            // entry per list element.
            foreach(IModelItem item in ilm.ListAsEnumeration)
            {
              itList.Add( ToTransportItem( item ) );
            }
            tp.value = itList.ToArray();
            break;
            
        }

      }
      return tp;
    }

    /// <summary>
    /// The item type to create comes from the list map's IdItemListMap property type. Each
    /// transport item becomes a new instance, gets its properties applied, and is then appended.
    /// Loaded is not set here, unlike the ToModelItem overloads. Null arguments do nothing.
    /// </summary>
    public static void ToModelItems( IListMapModelItem listMapModelItem, TransportItem[] transportItems )
    {
      if (listMapModelItem != null && transportItems != null)
      {
        IModelPropertyInternal mpi = listMapModelItem.GetProperty( CafeModelConstants.IdItemListMap ) as IModelPropertyInternal;
        IModelItemPropertyType itemPropertyType = mpi.PropertyType as IModelItemPropertyType;

        foreach (TransportItem ti in transportItems)
        {
          IModelItemInternal mi = itemPropertyType.ItemType.CreateInstance(true) as IModelItemInternal;
          foreach (TransportProperty prop in ti.properties)
          {
            ToModelProperty(mi, prop);
          }
          listMapModelItem.Add(mi);
        }
      }
    }



    /// <summary>
    /// Builds one item the same way as ToModelItems and marks it Loaded only after all properties
    /// are applied. It is added to the list only when addToList is true, and is returned either
    /// way; null arguments give null.
    /// </summary>
    public static IModelItem ToModelItem(IListMapModelItem listMapModelItem, TransportItem transportItem, bool addToList)
    {
      IModelItemInternal mi = null;

      if (listMapModelItem != null && transportItem != null)
      {
        IModelPropertyInternal mpi = listMapModelItem.GetProperty( CafeModelConstants.IdItemListMap ) as IModelPropertyInternal;
        IModelItemPropertyType itemPropertyType = mpi.PropertyType as IModelItemPropertyType;

        mi = itemPropertyType.ItemType.CreateInstance(true) as IModelItemInternal;
        foreach (TransportProperty prop in transportItem.properties)
        {
          ToModelProperty(mi, prop);
        }
        mi.Loaded = true;
        if (addToList)
        {
          listMapModelItem.Add(mi);
        }
      }
      return mi;
    }

    /// <summary>
    /// Used for nested items, where the item type comes from the parent property type rather than
    /// from a list map. Returns null if either argument is null.
    /// </summary>
    public static IModelItem ToModelItem(IModelItemPropertyType parentpropertyType, TransportItem transportItem)
    {
      IModelItemInternal mi = null;

      if (parentpropertyType != null && transportItem != null)
      {
        mi = parentpropertyType.ItemType.CreateInstance(true) as IModelItemInternal;
        foreach (TransportProperty prop in transportItem.properties)
        {
          ToModelProperty(mi, prop);
        }
        mi.Loaded = true;
      }
      return mi;
    }

    //The Id of the parentItem is identical with de Id of the parent Id of the transportProperty
    //No create, only add or set value when propert exists
    public static IModelProperty ToModelProperty(IModelItem parentItem, TransportProperty transportProperty)
    {
      // The property is found by both id and property type id. If the created item has no such
      // property, the value is dropped and null is returned.
      IModelPropertyInternal mpi = null;

      if (transportProperty != null)
      {
        mpi = parentItem.GetProperty(transportProperty.id, transportProperty.propertyTypeId) as IModelPropertyInternal;
        if (mpi != null)
        {
          switch (mpi.PropertyType.DataType)
          {
            case DataType.Boolean:
            case DataType.Byte:
            case DataType.DateTime:
            case DataType.Double:
            case DataType.Enum:
            case DataType.Integer:
            case DataType.Single:
            case DataType.String:
            case DataType.VersionNumber:
              mpi.Value = transportProperty.value;
              break;
            case DataType.LocalizableString:
              // Strings are merged into the existing localizable string with SetString, so
              // languages absent from the dictionary are not touched here.
              ModelLocalizableString mls = mpi.Value as ModelLocalizableString;
              IDictionary<string, string> localizedStrings = transportProperty.value as IDictionary<string, string>;
              foreach(KeyValuePair<string, string> kvp in localizedStrings)
              {
                mls.SetString( kvp.Key, kvp.Value );
              }
              break;
            case DataType.ModelItem:
              IModelItemPropertyInternal mipi = mpi as IModelItemPropertyInternal;
              IModelItemPropertyType mipt = mipi.PropertyType as IModelItemPropertyType;
              // A new item is built from this property's own item type and assigned as the value.
              // A value that is not a TransportItem reaches ToModelItem as null, so the result is
              // null.
              mpi.Value = ToModelItem( mipt, transportProperty.value as TransportItem );
              break;
            case DataType.ModelItemSingleRef:
              IModelItemPropertyInternal mipiRef = mpi as IModelItemPropertyInternal;
              IModelItemPropertyType miptRef = mipiRef.PropertyType as IModelItemPropertyType;
              // A referenced item is connected to the property instead of assigned, and the
              // property is then marked Loaded.
              IModelItemInternal miRef = ToModelItem(miptRef, transportProperty.value as TransportItem) as IModelItemInternal;
              mipiRef.Connect(miRef);
              mpi.Loaded = true;
              break;
            case DataType.ModelItemListMap:
              object listValue = mpi.Value;
              TransportItem[] transportItems = transportProperty.value as TransportItem[];

              IModelItemPropertyInternal mipil = mpi as IModelItemPropertyInternal;
              // The list's item type is read from the existing list value's IdItemListMap
              // property, so the property must already hold a list map. Each rebuilt item is then
              // connected to the property one at a time.
              IModelItemPropertyType miptl = (listValue as IListMapModelItem).GetProperty(CafeModelConstants.IdItemListMap).PropertyType as IModelItemPropertyType;

              foreach (TransportItem transportItem in transportItems)
              {
                IModelItemInternal itemInternal = ToModelItem(miptl, transportItem) as IModelItemInternal;
                mipil.Connect(itemInternal);
              }

              break;
          }
        }
      }
      return mpi;
    }

  }
}
