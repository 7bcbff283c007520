using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Serializer for IProject in Xml format
  /// </summary>
  public class SharedProjectXmlSerializer : ProjectXmlSerializer
  {
    // Visible
    static new readonly System.Guid VisiblePropertyId = new System.Guid( "DFDD06FC-ADDA-46FF-B21C-88D1B916C5FA" );

    // UseCount
    static new readonly System.Guid useCountPropertyId = new System.Guid( "DBA46414-973A-48D2-86B3-32BB490FFF4E" );

    public SharedProjectXmlSerializer( IModelItemType modelItemType )
       : base( modelItemType )
    {
    }


    /// <summary>
    /// For a shared project, visibility and use count are per-user values loaded from the user's
    /// dictionary. They are blocked from being saved into the shared configuration file.
    /// </summary>
    public override IModelItem Load( IModelItemInternal item )
    {
      IProject modelCat = base.Load( item ) as IProject;
      LatteModel latteModel = ((ItemType as FenteNor.Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      if( latteModel.IsSharedCategoryDictionary )
      {
        ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
        if( categoryDictWin != null )
        {
          IModelPropertyInternal visibleProp = modelCat.GetProperty( ModelCategory.VisiblePropertyId ) as IModelPropertyInternal;
          visibleProp.AllowPersist = false;
          IModelPropertyInternal useCountProp = modelCat.GetProperty( ModelCategory.UseCountPropertyId ) as IModelPropertyInternal;
          useCountProp.AllowPersist = false;
          IProject modelCategoryDict = null;
          if( categoryDictWin.Projects.ContainsId( modelCat.Id ) )
          {
            modelCategoryDict = categoryDictWin.Projects[modelCat.Id];
            visibleProp.ValueInternal = modelCategoryDict.IsVisible;
            visibleProp.Loaded = true;
            modelCategoryDict = categoryDictWin.Projects[modelCat.Id];
            useCountProp.ValueInternal = modelCategoryDict.UseCount;
            useCountProp.Loaded = true;
          }
        }
      }
      return modelCat;
    }

    /// <summary>
    /// Mirrors committed projects into the user's dictionary. New ids are deep-copied in, and
    /// existing ids are updated only when marked for commit.
    /// </summary>
    public override bool PreprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      bool skipCommit = base.PreprocessCommit( item, parentProperty );
      LatteModel latteModel = ((ItemType as FenteNor.Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      if( latteModel.IsSharedCategoryDictionary )
      {
        ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
        if( categoryDictWin != null )
        {
          Project categoryProject = item as Project;
          if( !categoryDictWin.Projects.ContainsId( categoryProject.Id ) )
          {
            // Need to add it
            IProject newProject = categoryDictWin.CreateProject();
            newProject.UpdateFrom( categoryProject, Cafe.Model.UpdateMode.DeepCopy );
            categoryDictWin.Projects.Add( newProject );
          }
          else
          {
            // Need to update it
            // We get events for Picture, because Picture property is loaded atm we check for equal parent tree up to Project.
            // We don't get it for activities in day files, but doesn't matter there.
            if( categoryProject.MarkedForCommit )
            {
              // From here we are saving old state as NamedModelObject is reused for each Project.
              IProject windCategoryProject = categoryDictWin.Projects[categoryProject.Id];
              // Need to update it
              windCategoryProject.UpdateFrom( categoryProject, Cafe.Model.UpdateMode.ShallowCopy | Cafe.Model.UpdateMode.UpdateUseCount | Cafe.Model.UpdateMode.UpdateVisible | Cafe.Model.UpdateMode.ResetModifiedDate );
            }
          }
        }
      }
      return skipCommit;
    }
  }
}
