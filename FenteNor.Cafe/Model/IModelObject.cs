/*
 * Base contract for every model object: copying, comparing and updating under flag modes,
 * unloading, and reporting recursive modification.
 */
namespace FenteNor.Cafe.Model
{
  public interface IModelObject
  {
    #region Methods

    IModelObject CreateCopy( CopyMode copyMode );
    bool CompareTo( IModelObject modelObject, CompareMode compareMode );
    void UpdateFrom( IModelObject modelObject, UpdateMode updateMode = UpdateMode.Unspecified );
    bool Unload();

    #endregion Methods

    #region Properties

    bool ModifiedRecursive { get; }

    #endregion Properties
  }
}
