/*
 * Model item with a settable selection flag and a read-only last-item flag.
 */
namespace FenteNor.Cafe.Model
{
  public interface IListModelItem : IModelItem
  {
    bool IsSelected { get; set; }
    bool IsLastItem { get; }
  }
}
