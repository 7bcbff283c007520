/*
 * Applies the shared-dictionary handling to customizable categories. When the model uses a shared
 * category dictionary and a user one exists, Load takes visibility and use count from the user
 * dictionary entry with the same Id and clears AllowPersist on them. PreprocessCommit adds new
 * categories to the user dictionary as deep copies and updates existing ones that are marked for
 * commit. Unlike its sibling serializers, Load also skips this when the loaded item is not a
 * CustomizableCategory.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
  public class SharedCustomizableCategoryXmlSerializer : CustomizableCategoryXmlSerializer
  {
    public SharedCustomizableCategoryXmlSerializer( IModelItemType modelItemType )
       : base( modelItemType )
    {
    }

    public override IModelItem Load( IModelItemInternal item )
    {
      IModelItem modelCat = base.Load( item );
      CustomizableCategory windItemTypeInternal = modelCat as CustomizableCategory;
      LatteModel latteModel = ((ItemType as FenteNor.Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      // Both conditions must hold. Any other loaded item, or a model without a shared dictionary,
      // is returned exactly as the base produced it.
      if( latteModel.IsSharedCategoryDictionary && windItemTypeInternal != null)
      {
        ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
        if( categoryDictWin != null )
        {
          IModelPropertyInternal modelPropInternal = modelCat.GetProperty( ModelCategory.VisiblePropertyId ) as IModelPropertyInternal;
          // AllowPersist is cleared for Visible and UseCount whether or not the user dictionary
          // contains this Id. Without a match they keep the base-loaded values.
          modelPropInternal.AllowPersist = false;
          IModelPropertyInternal modelPropInternal2 = modelCat.GetProperty( ModelCategory.UseCountPropertyId ) as IModelPropertyInternal;
          modelPropInternal2.AllowPersist = false;
          ICustomizableCategory winCatDictCategory = null;
          if( categoryDictWin.CustomizableCategories.ContainsId( modelCat.Id ) )
          {
            winCatDictCategory = categoryDictWin.CustomizableCategories[modelCat.Id];
            modelPropInternal.ValueInternal = winCatDictCategory.IsVisible;
            modelPropInternal.Loaded = true;
            winCatDictCategory = categoryDictWin.CustomizableCategories[modelCat.Id];
            modelPropInternal2.ValueInternal = winCatDictCategory.UseCount;
            modelPropInternal2.Loaded = true;
          }
        }
      }
      return modelCat;
    }

    public override bool PreprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      // The base's skip flag is returned as is. The user dictionary is updated as a side effect
      // regardless of that flag.
      bool skipCommit = base.PreprocessCommit( item, parentProperty );
      LatteModel latteModel = ( (ItemType as FenteNor.Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      if( latteModel.IsSharedCategoryDictionary )
      {
        ICategoryDictionary winCatDict = latteModel.UserCategoryDictionary;
        if( winCatDict != null )
        {
          CustomizableCategory singleCatCategory = item as CustomizableCategory;
          // Unknown Ids are added as a DeepCopy. Known Ids are updated only when the item is
          // MarkedForCommit, using ShallowCopy with the use count, visible and reset-modified-date
          // flags.
          if( !winCatDict.CustomizableCategories.ContainsId( singleCatCategory.Id ) )
          {
            // Need to add it
            ICustomizableCategory newWinCatDictCategory = winCatDict.CreateCustomizableCategory();
            newWinCatDictCategory.UpdateFrom( singleCatCategory, Cafe.Model.UpdateMode.DeepCopy );
            winCatDict.CustomizableCategories.Add( newWinCatDictCategory );
          }
          else
          {
            if( singleCatCategory.MarkedForCommit )
            {
              // From here we are saving old state as NamedModelObject is reused for each category.
              ICustomizableCategory catDictIem = winCatDict.CustomizableCategories[singleCatCategory.Id];
              // Need to update it
              catDictIem.UpdateFrom( singleCatCategory, Cafe.Model.UpdateMode.ShallowCopy | Cafe.Model.UpdateMode.UpdateUseCount | Cafe.Model.UpdateMode.UpdateVisible | Cafe.Model.UpdateMode.ResetModifiedDate );
            }
          }
        }
      }
      return skipCommit;
    }
  }
}
