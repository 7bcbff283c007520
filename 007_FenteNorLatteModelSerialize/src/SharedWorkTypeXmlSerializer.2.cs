using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Serializer for IWorkType in Xml format
  /// </summary>
  public class SharedWorkTypeXmlSerializer : WorkTypeXmlSerializer
  {
    // Visible
    static new readonly Guid VisiblePropertyId = new Guid("DCADC090-85EB-47B6-A35B-ECBD40AC6D25");

    // UseCount
    static new readonly Guid useCountPropertyId = new Guid("4E0F56BD-F521-4D8A-BC07-96309C5BA74E");

    public SharedWorkTypeXmlSerializer(IModelItemType modelItemType)
       : base(modelItemType)
    {
    }


    /// <summary>
    /// In shared mode, visibility and use count for a work type come from the user's dictionary and
    /// are never written to the shared file.
    /// </summary>
    public override IModelItem Load(IModelItemInternal item)
    {
      IWorkType modelCat = base.Load(item) as IWorkType;
      LatteModel latteModel = ((ItemType as Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      if (latteModel.IsSharedCategoryDictionary)
      {
        ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
        if (categoryDictWin != null)
        {
          IModelPropertyInternal visibleProp = modelCat.GetProperty(ModelCategory.VisiblePropertyId) as IModelPropertyInternal;
          visibleProp.AllowPersist = false;
          IModelPropertyInternal useCountProp = modelCat.GetProperty(ModelCategory.UseCountPropertyId) as IModelPropertyInternal;
          useCountProp.AllowPersist = false;
          IWorkType modelCategoryWinDict = null;
          // Unknown ids keep the values read from the file, still marked as non-persisting.
          if (categoryDictWin.WorkTypes.ContainsId(modelCat.Id))
          {
            modelCategoryWinDict = categoryDictWin.WorkTypes[modelCat.Id];
            visibleProp.ValueInternal = modelCategoryWinDict.IsVisible;
            visibleProp.Loaded = true;
            modelCategoryWinDict = categoryDictWin.WorkTypes[modelCat.Id];
            useCountProp.ValueInternal = modelCategoryWinDict.UseCount;
            useCountProp.Loaded = true;
          }
        }
      }
      return modelCat;
    }

    /// <summary>
    /// Runs the base commit first, then syncs the work type into the user's dictionary. A new id is
    /// added as a deep copy, and an existing id is updated only when marked for commit.
    /// </summary>
    public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
    {
      bool skipCommit = base.PreprocessCommit(item, parentProperty);
      LatteModel latteModel = ((ItemType as Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      // This commits to shared category dictionary after updating own category dictionary

      if (latteModel.IsSharedCategoryDictionary)
      {
        ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
        if (categoryDictWin != null)
        {
          WorkType categoryWorkType = item as WorkType;
          if (!categoryDictWin.WorkTypes.ContainsId(categoryWorkType.Id))
          {
            // Need to add it
            IWorkType newWorkType = categoryDictWin.CreateWorkType();
            newWorkType.UpdateFrom(categoryWorkType, Cafe.Model.UpdateMode.DeepCopy);
            categoryDictWin.WorkTypes.Add(newWorkType);
          }
          else
          {
            // Need to update it
            // We get events for Picture, because Picture property is loaded atm we check for equal parent tree up to WorkType.
            // We don't get it for activities in day files, but doesn't matter there.
            if (categoryWorkType.MarkedForCommit)
            {
              // From here we are saving old state as NamedModelObject is reused for each WorkType.
              IWorkType windCategoryWorkType = categoryDictWin.WorkTypes[categoryWorkType.Id];
              // Need to update it
              windCategoryWorkType.UpdateFrom(categoryWorkType, Cafe.Model.UpdateMode.ShallowCopy | Cafe.Model.UpdateMode.UpdateUseCount | Cafe.Model.UpdateMode.UpdateVisible | Cafe.Model.UpdateMode.ResetModifiedDate);
            }
          }
        }
      }
      return skipCommit;
    }
  }
}
