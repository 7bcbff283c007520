/*
 * Property serializer with a settable DeleteWithParent flag.
 */
namespace FenteNor.Cafe.Model.Serialize
{
  public interface IModelItemPropertySerializer : IModelPropertySerializer
  {
    #region Properties

    bool DeleteWithParent { get; set; }

    #endregion Properties
  }
}
