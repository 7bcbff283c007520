/*
 * Non-generic collection that is itself a model item, with elements reachable both by position and
 * by string id; CreateItem returns a new IModelItem.
 */
using System.Collections;

namespace FenteNor.Cafe.Model
{
  public interface IListMapModelItem : IEnumerable, IModelItem
  {
    int Count { get; }

    void Add( IModelItem item );
    bool Remove( IModelItem item );
    void Clear();

    IModelItem this[string id] { get; }
    IModelItem this[int index] { get; set; }

    bool ContainsId( string id );

    IModelItem CreateItem();
  }
}
