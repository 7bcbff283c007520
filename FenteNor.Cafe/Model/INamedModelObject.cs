/*
 * Model object whose string id can be read and set.
 */
namespace FenteNor.Cafe.Model
{
  public interface INamedModelObject : IModelObject
  {
    #region Properties

    string Id { get; set; }

    #endregion Properties
  }
}
