using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Hourly rates have no per-user visibility or use count, so Load is not overridden. Only commits
  /// are mirrored into the user's dictionary.
  /// </summary>
  public class SharedHourlyRateXmlSerializer : HourlyRateXmlSerializer
  {
    public SharedHourlyRateXmlSerializer( IModelItemType modelItemType )
       : base( modelItemType )
    {
    }


    public override bool PreprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      bool skipCommit = base.PreprocessCommit( item, parentProperty );
      LatteModel latteModel = ((ItemType as FenteNor.Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

      if( latteModel.IsSharedCategoryDictionary )
      {
        ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
        if( categoryDictWin != null )
        {
          HourlyRate modelHourlyRate = item as HourlyRate;
          // A missing rate is added as a deep copy.
          if( !categoryDictWin.HourlyRates.ContainsId( modelHourlyRate.Id ) )
          {
            // Need to add it
            IHourlyRate winHourlyRate = categoryDictWin.CreateHourlyRate();
            winHourlyRate.UpdateFrom( modelHourlyRate, Cafe.Model.UpdateMode.DeepCopy );
            categoryDictWin.HourlyRates.Add( winHourlyRate );
          }
          else
          {
            // An existing rate is updated with a plain shallow copy only, without the use-count,
            // visibility or modified-date flags.
            if( modelHourlyRate.MarkedForCommit )
            {
              // From here we are saving old state as NamedModelObject is reused for each category.
              IHourlyRate winHouryRate = categoryDictWin.HourlyRates[modelHourlyRate.Id];
              // Need to update it
              winHouryRate.UpdateFrom( modelHourlyRate, Cafe.Model.UpdateMode.ShallowCopy );
            }
          }
        }
      }

      return skipCommit;
    }
  }
}
