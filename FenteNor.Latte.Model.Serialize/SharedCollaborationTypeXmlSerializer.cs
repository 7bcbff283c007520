/*
 * Extends CollaborationTypeXmlSerializer for the case where the model uses a shared category
 * dictionary and a user category dictionary exists. Each collaboration type's visibility and use
 * count are then taken from the user dictionary, and AllowPersist is cleared for them. Load copies
 * those two values from the user dictionary entry with the same Id. PreprocessCommit adds a deep
 * copy of new Ids to the user dictionary and updates existing entries that are marked for commit.
 * Without a shared dictionary, or with no user dictionary, both methods return the base results
 * untouched.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Serializer for ICollaborationType in Xml format
  /// </summary>
  public class SharedCollaborationTypeXmlSerializer : CollaborationTypeXmlSerializer
  {
    // Visible
    static new readonly Guid VisiblePropertyId = new Guid( "8C5FD24A-D236-436F-95E3-13DC80D80232" );

    // UseCount
    static new readonly Guid useCountPropertyId = new Guid( "3915F529-0126-4B49-8DD3-DA7124B1A804" );

    public SharedCollaborationTypeXmlSerializer( IModelItemType modelItemType )
       : base( modelItemType )
    {
    }


    /// <summary>
    /// AllowPersist is cleared on both properties even when the user dictionary lacks this Id. In
    /// that case they keep the values the base load read.
    /// </summary>
    public override IModelItem Load( IModelItemInternal item )
    {
      ICollaborationType modelCat = base.Load( item ) as ICollaborationType;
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
          ICollaborationType modelCategoryDict = null;
          // Example: a user dictionary entry with IsVisible false and UseCount 5 gives the loaded
          // item Visible false and UseCount 5, both marked Loaded.
          if( categoryDictWin.CollaborationTypes.ContainsId( modelCat.Id ) )
          {
            modelCategoryDict = categoryDictWin.CollaborationTypes[modelCat.Id];
            visibleProp.ValueInternal = modelCategoryDict.IsVisible;
            visibleProp.Loaded = true;
            modelCategoryDict = categoryDictWin.CollaborationTypes[modelCat.Id];
            useCountProp.ValueInternal = modelCategoryDict.UseCount;
            useCountProp.Loaded = true;
          }
        }
      }
      return modelCat;
    }

    public override bool PreprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      // The base's skip flag is returned unchanged, so the dictionary work below never decides
      // whether the commit is skipped.
      bool skipCommit = base.PreprocessCommit( item, parentProperty );
      LatteModel latteModel = ((ItemType as FenteNor.Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      if( latteModel.IsSharedCategoryDictionary )
      {
        ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
        if( categoryDictWin != null )
        {
          CollaborationType categoryCollaborationType = item as CollaborationType;
          // A new Id gets a DeepCopy of the whole item. An existing entry is touched only when the
          // item is MarkedForCommit, and then through ShallowCopy combined with the use count,
          // visible and reset-modified-date flags.
          if( !categoryDictWin.CollaborationTypes.ContainsId( categoryCollaborationType.Id ) )
          {
            // Need to add it
            ICollaborationType newCollaborationType = categoryDictWin.CreateCollaborationType();
            newCollaborationType.UpdateFrom( categoryCollaborationType, Cafe.Model.UpdateMode.DeepCopy );
            categoryDictWin.CollaborationTypes.Add( newCollaborationType );
          }
          else
          {
            // We get events for Picture, because Picture property is loaded atm we check for equal parent tree up to WorkType.
            // We don't get it for activities in day files, but doesn't matter there.
            if( categoryCollaborationType.MarkedForCommit )
            {
              // From here we are saving old state as NamedModelObject is reused for each CollaborationType.
              ICollaborationType windCategoryCollaborationType = categoryDictWin.CollaborationTypes[categoryCollaborationType.Id];
              // Need to update it
              windCategoryCollaborationType.UpdateFrom( categoryCollaborationType, Cafe.Model.UpdateMode.ShallowCopy | Cafe.Model.UpdateMode.UpdateUseCount | Cafe.Model.UpdateMode.UpdateVisible | Cafe.Model.UpdateMode.ResetModifiedDate);
            }
          }
        }
      }
      return skipCommit;
    }
  }
}
