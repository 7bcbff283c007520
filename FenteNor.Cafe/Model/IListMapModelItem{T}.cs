/*
 * Generic list of model items that is also a model item, raises collection-change notifications
 * and looks elements up by string id. The Sort overloads take a key selector, a comparer and a
 * direction; the two-key overload takes two such specifications, and one overload takes no
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace FenteNor.Cafe.Model
{
  public interface IListMapModelItem<T> : IList<T>, IModelItem, INotifyCollectionChanged where T : IModelItem
  {
    T this[string id] { get; }

    bool ContainsId( string id );

    void Sort<TKey>( Func<T, TKey> selector, IComparer<TKey> comparer, bool ascending );
    void Sort<TKey1, TKey2>(
      Func<T, TKey1> selector1, IComparer<TKey1> comparer1, bool ascending1,
      Func<T, TKey2> selector2, IComparer<TKey2> comparer2, bool ascending2 );

    void Sort();
  }
}
