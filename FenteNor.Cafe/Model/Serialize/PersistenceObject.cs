/*
 * Where an item is stored: the outer object (a folder, a file's document, a registry key) and the
 * inner one that holds the item's values (e.g. the document's root element).
 */
namespace FenteNor.Cafe.Model.Serialize
{
  public class PersistenceObject
  {
    public object OuterPersistenceObject { get; set; }
    public object InnerPersistenceObject { get; set; }

    /// <summary>
    /// The file or folder that the item's data lies in, where it is not the outer object itself.
    /// </summary>
    public object RootPersistenceObject { get; set; }
  }
}
