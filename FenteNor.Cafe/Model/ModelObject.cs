/*
 * Base of the model's value objects: copying, comparing and updating through the public
 * properties that the derived class names in CopyValuesFrom and ValuesEqual.
 */
namespace FenteNor.Cafe.Model
{
  public abstract class ModelObject : IModelObject
  {
    public virtual IModelObject CreateCopy( CopyMode copyMode )
    {
      ModelObject copy = (ModelObject)MemberwiseClone();
      copy.CopyValuesFrom( this );
      return copy;
    }

    public virtual bool CompareTo( IModelObject modelObject, CompareMode compareMode )
    {
      return modelObject != null && modelObject.GetType() == GetType() && ValuesEqual( modelObject );
    }

    public virtual void UpdateFrom( IModelObject modelObject, UpdateMode updateMode )
    {
      CopyValuesFrom( modelObject );
    }

    public virtual bool Unload()
    {
      return true;
    }

    public virtual bool ModifiedRecursive
    {
      get { return Modified; }
    }

    public bool Modified { get; set; }

    protected virtual void CopyValuesFrom( IModelObject modelObject )
    {
    }

    protected virtual bool ValuesEqual( IModelObject modelObject )
    {
      return ReferenceEquals( this, modelObject );
    }
  }
}
