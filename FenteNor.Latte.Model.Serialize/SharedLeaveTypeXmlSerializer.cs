/*
 * Applies the shared-dictionary handling to leave types. When the model uses a shared category
 * dictionary and a user one exists, a loaded leave type takes its visibility and use count from
 * the user dictionary entry with the same Id, and AllowPersist is cleared on both properties. On
 * commit, a leave type missing from the user dictionary is added as a deep copy, and an existing
 * one is updated when marked for commit. Without a shared dictionary, or with no user dictionary,
 * the base behaviour is all that runs.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Serializer for ILeaveType in Xml format
  /// </summary>
  public class SharedLeaveTypeXmlSerializer : LeaveTypeXmlSerializer
  {
    // Visible
    static new readonly Guid VisiblePropertyId = new Guid( "C9BA0983-8A3D-44F7-8639-90EEC283C44F" );

    // UseCount 
    static new readonly Guid useCountPropertyId = new Guid( "B9CA3DE4-398B-4EB3-AA26-A16ABA8F4690" );

    public SharedLeaveTypeXmlSerializer( IModelItemType modelItemType )
       : base( modelItemType )
    {
    }


    public override IModelItem Load( IModelItemInternal item )
    {
      // The base load runs first. The cast assumes it yields an ILeaveType, because GetProperty is
      // called on the result without a null check.
      ILeaveType modelCat = base.Load( item ) as ILeaveType;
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
          ILeaveType modelCategoryDict = null;
          // Only a matching Id in the user dictionary overrides the loaded values. Example: an
          // entry with UseCount 3 makes the loaded UseCount 3 and marks it Loaded.
          if( categoryDictWin.LeaveTypes.ContainsId( modelCat.Id ) )
          {
            modelCategoryDict = categoryDictWin.LeaveTypes[modelCat.Id];
            visibleProp.ValueInternal = modelCategoryDict.IsVisible;
            visibleProp.Loaded = true;
            modelCategoryDict = categoryDictWin.LeaveTypes[modelCat.Id];
            useCountProp.ValueInternal = modelCategoryDict.UseCount;
            useCountProp.Loaded = true;

          }
        }
      }
      return modelCat;
    }

    public override bool PreprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      // The base's skip flag is passed back unchanged after the user dictionary is brought in
      // line.
      bool skipCommit = base.PreprocessCommit( item, parentProperty );
      LatteModel latteModel = ((ItemType as FenteNor.Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      if( latteModel.IsSharedCategoryDictionary )
      {
        ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
        if( categoryDictWin != null )
        {
          LeaveType categoryLeaveType = item as LeaveType;
          // New Ids get a DeepCopy of the leave type. Existing ones are refreshed only when
          // MarkedForCommit, with ShallowCopy plus the use count, visible and reset-modified-date
          // flags.
          if( !categoryDictWin.LeaveTypes.ContainsId( categoryLeaveType.Id ) )
          {
            // Need to add it
            ILeaveType newLeaveType = categoryDictWin.CreateLeaveType();
            newLeaveType.UpdateFrom( categoryLeaveType, Cafe.Model.UpdateMode.DeepCopy );
            categoryDictWin.LeaveTypes.Add( newLeaveType );
          }
          else
          {
            // We get events for Picture, because Picture property is loaded atm we check for equal parent tree up to WorkType.
            // We don't get it for activities in day files, but doesn't matter there.
            if( categoryLeaveType.MarkedForCommit )
            {
              // From here we are saving old state as NamedModelObject is reused for each LeaveType.
              ILeaveType windCategoryLeaveType = categoryDictWin.LeaveTypes[categoryLeaveType.Id];
              // Need to update it
              windCategoryLeaveType.UpdateFrom( categoryLeaveType, Cafe.Model.UpdateMode.ShallowCopy | Cafe.Model.UpdateMode.UpdateUseCount | Cafe.Model.UpdateMode.UpdateVisible | Cafe.Model.UpdateMode.ResetModifiedDate );
            }
          }
        }
      }
      return skipCommit;
    }
  }
}
