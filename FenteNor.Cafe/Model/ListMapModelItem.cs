/*
 * An item that holds an ordered list of items of one type, found by index or by id. Each element
 * hangs under an element property of the list, so that it knows its list as its parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model
{
  /// <summary>
  /// The native class is ListMapModelItem&lt;T&gt;, where T is the element type's
  /// NativeTypeInListMapModelItem, or IModelItem if that is null. An element type built with
  /// typeof(IModelItem) as that second type therefore gives ListMapModelItem&lt;IModelItem&gt;.
  /// </summary>
  public class ListMapModelItemType : ModelItemType
  {
    public ListMapModelItemType( IModelItemType elementItemType )
      : base( typeof( ListMapModelItem<> ).MakeGenericType( elementItemType.NativeTypeInListMapModelItem ?? typeof( IModelItem ) ), null )
    {
      ElementItemType = elementItemType;
      // Attach wraps each element in a property of this type, so an element's owner is a property
      // owned by the list. It is also stored in PropertyTypes, next to the Id type the base
      // constructor added.
      ElementPropertyType = new ModelItemPropertyType( CafeModelConstants.IdItemListMap, DataType.ModelItem, PersistenceMode.Persistent, null, elementItemType );
      ElementPropertyType.Name = CafeModelConstants.NameItemListMap;
      PropertyTypes[ElementPropertyType.Id] = ElementPropertyType;
    }

    public IModelItemType ElementItemType { get; private set; }
    public ModelItemPropertyType ElementPropertyType { get; private set; }

    public override IModel Model
    {
      get { return base.Model; }
      set
      {
        base.Model = value;
        ElementPropertyType.Model = value;
      }
    }
  }

  public class ListMapModelItem<T> : ModelItem, IListMapModelItem<T>, IListMapModelItemInternal where T : IModelItem
  {
    /// <summary>
    /// Holds the elements in order. Ids are not kept unique; lookups by id take the first match.
    /// </summary>
    private readonly List<T> items = new List<T>();

    public ListMapModelItem( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public event NotifyCollectionChangedEventHandler CollectionChanged;

    /// <summary>
    /// False for a list that only refers to items held elsewhere: it leaves their owner as it is.
    /// </summary>
    public bool OwnsItems { get; set; } = true;

    private ListMapModelItemType ListType
    {
      get { return (ListMapModelItemType)ItemType; }
    }

    public int Count
    {
      get { return items.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    /// <summary>
    /// Replacing an element attaches the new one and raises Reset. Unlike Add, it does not change
    /// Modified.
    /// </summary>
    public T this[int index]
    {
      get { return items[index]; }
      set
      {
        Attach( value );
        items[index] = value;
        Changed();
      }
    }

    /// <summary>
    /// Linear search by id. It returns the first element with that id, or default (null) when there
    /// is none.
    /// </summary>
    public T this[string id]
    {
      get { return items.FirstOrDefault( item => item.Id == id ); }
    }

    IModelItem IListMapModelItem.this[string id]
    {
      get { return this[id]; }
    }

    IModelItem IListMapModelItem.this[int index]
    {
      get { return this[index]; }
      set { this[index] = (T)value; }
    }

    public bool ContainsId( string id )
    {
      return items.Any( item => item.Id == id );
    }

    /// <summary>
    /// Unlike AddInternal, this marks the list modified, so ModifiedRecursive reports it.
    /// </summary>
    public void Add( T item )
    {
      AddInternal( item );
      Modified = true;
      Changed();
    }

    void IListMapModelItem.Add( IModelItem item )
    {
      Add( (T)item );
    }

    /// <summary>
    /// Adds an item while loading, without marking the list modified.
    /// </summary>
    public void AddInternal( IModelItem item )
    {
      Attach( (T)item );
      items.Add( (T)item );
    }

    /// <summary>
    /// Insert attaches the item and raises Reset without changing Modified.
    /// </summary>
    public void Insert( int index, T item )
    {
      Attach( item );
      items.Insert( index, item );
      Changed();
    }

    /// <summary>
    /// Modified is set only when an element was actually removed. Reset is raised either way. The
    /// removed item's parent property is left as it was.
    /// </summary>
    public bool Remove( T item )
    {
      bool removed = items.Remove( item );
      Modified |= removed;
      Changed();
      return removed;
    }

    bool IListMapModelItem.Remove( IModelItem item )
    {
      return Remove( (T)item );
    }

    /// <summary>
    /// An index outside 0..Count-1 throws ArgumentOutOfRangeException from List&lt;T&gt; before
    /// Remove runs.
    /// </summary>
    public void RemoveAt( int index )
    {
      Remove( items[index] );
    }

    /// <summary>
    /// Always marks the list modified, even when it was already empty.
    /// </summary>
    public void Clear()
    {
      items.Clear();
      Modified = true;
      Changed();
    }

    public bool Contains( T item )
    {
      return items.Contains( item );
    }

    public int IndexOf( T item )
    {
      return items.IndexOf( item );
    }

    public void CopyTo( T[] array, int arrayIndex )
    {
      items.CopyTo( array, arrayIndex );
    }

    /// <summary>
    /// Enumerates a copy, so adding or removing during a foreach does not throw. The loop sees the
    /// list as it was when the loop started.
    /// </summary>
    public IEnumerator<T> GetEnumerator()
    {
      return items.ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public IEnumerable<IModelItem> ListAsEnumeration
    {
      get { return items.Cast<IModelItem>().ToList(); }
    }

    /// <summary>
    /// The new element is never committed. Because it goes through Add, the list is marked
    /// modified.
    /// </summary>
    public IModelItem CreateItem()
    {
      T item = (T)ListType.ElementItemType.CreateInstance( true );
      Add( item );
      return item;
    }

    /// <summary>
    /// OrderBy is stable, so elements with equal keys keep their order. Sorting only reorders: it
    /// neither attaches anything nor sets Modified.
    /// </summary>
    public void Sort<TKey>( Func<T, TKey> selector, IComparer<TKey> comparer, bool ascending )
    {
      List<T> sorted = ascending ? items.OrderBy( selector, comparer ).ToList() : items.OrderByDescending( selector, comparer ).ToList();
      items.Clear();
      items.AddRange( sorted );
      Changed();
    }

    public void Sort<TKey1, TKey2>( Func<T, TKey1> selector1, IComparer<TKey1> comparer1, bool ascending1,
      Func<T, TKey2> selector2, IComparer<TKey2> comparer2, bool ascending2 )
    {
      IOrderedEnumerable<T> ordered = ascending1 ? items.OrderBy( selector1, comparer1 ) : items.OrderByDescending( selector1, comparer1 );
      List<T> sorted = ( ascending2 ? ordered.ThenBy( selector2, comparer2 ) : ordered.ThenByDescending( selector2, comparer2 ) ).ToList();
      items.Clear();
      items.AddRange( sorted );
      Changed();
    }

    /// <summary>
    /// Ordinal comparison on Id, ascending. For example, "B" comes before "a" because uppercase
    /// letters have lower code values.
    /// </summary>
    public void Sort()
    {
      Sort( item => item.Id, StringComparer.Ordinal, true );
    }

    /// <summary>
    /// Replaces the contents with copies of the other list's elements, made with this list as
    /// target parent. The source must be enumerable. Because Clear and Add both run, the list ends
    /// up modified.
    /// </summary>
    public override void UpdateFrom( IModelObject modelObject, UpdateMode updateMode )
    {
      Clear();
      foreach( IModelItem item in (IEnumerable)modelObject )
      {
        Add( (T)item.CreateCopy( CopyMode.Unspecified, this ) );
      }
    }

    /// <summary>
    /// Order-insensitive: [a, b] equals [b, a] if the counts match and each element equals the
    /// other's first element with the same id.
    /// </summary>
    public override bool CompareTo( IModelObject modelObject, CompareMode compareMode )
    {
      IListMapModelItem other = modelObject as IListMapModelItem;
      return other != null && other.Count == Count && items.All( item => other.ContainsId( item.Id ) && item.CompareTo( other[item.Id], compareMode ) );
    }

    /// <summary>
    /// Only the list's own flag and its elements count here, not NeverCommitted or the list's
    /// properties as in the base class.
    /// </summary>
    public override bool ModifiedRecursive
    {
      get { return Modified || items.Any( item => item.ModifiedRecursive ); }
    }

    /// <summary>
    /// Skips lists that do not own their items, and items already held by an element property of
    /// this list. Otherwise the item gets a new loaded element property owned by this list, taking
    /// its NeverCommitted flag from the item.
    /// </summary>
    private void Attach( T item )
    {
      IModelItemInternal itemInternal = item as IModelItemInternal;
      if( OwnsItems && itemInternal != null && ( itemInternal.ParentObject == null || itemInternal.ParentObject.ParentObject != this ) )
      {
        ModelItemProperty elementProperty = new ModelItemProperty( ListType.ElementPropertyType, this, itemInternal.NeverCommitted );
        elementProperty.ValueInternal = item;
        elementProperty.Loaded = true;
      }
    }

    /// <summary>
    /// Every change is reported as Reset with no item details, so subscribers have to read the
    /// whole list again.
    /// </summary>
    private void Changed()
    {
      if( CollectionChanged != null )
      {
        CollectionChanged( this, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Reset ) );
      }
    }
  }
}
