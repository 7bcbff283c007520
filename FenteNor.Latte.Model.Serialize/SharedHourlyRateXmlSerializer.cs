/*
 * Extends HourlyRateXmlSerializer for a model that shares its category dictionary. The Load and
 * commit steps act only when IsSharedCategoryDictionary is set and a user dictionary exists. On
 * load, Visible and UseCount are kept out of the shared file and are filled from the user
 * dictionary's rate with the same Id. Before commit, the rate is copied into the user dictionary.
 * The copy is added when its Id is missing there, or updates the existing entry when the rate is
 * marked for commit.
 */
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class SharedHourlyRateXmlSerializer : HourlyRateXmlSerializer
	{
		public SharedHourlyRateXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{ }

		/// <summary>
		/// The model behind ItemType must be a LatteModel, and the base result must be an
		/// IHourlyRate, since both are dereferenced unchecked.
		/// </summary>
		public override IModelItem Load(IModelItemInternal item)
		{
			IHourlyRate hourlyRate = base.Load(item) as IHourlyRate;

			LatteModel latteModel = ((IModelItemTypeInternal)base.ItemType).Model as LatteModel;
			if (latteModel.IsSharedCategoryDictionary)
			{
				ICategoryDictionary categoryDictionary = latteModel.UserCategoryDictionary;
				if (categoryDictionary != null)
				{
					IModelPropertyInternal visibleProperty = hourlyRate.GetProperty(CategoryConstants.IdIsVisible) as IModelPropertyInternal;
					//
					// We *don't* want this property to be stored in the shared file.
					visibleProperty.AllowPersist = false;

					IModelPropertyInternal useCountProperty = hourlyRate.GetProperty(CategoryConstants.IdUseCount) as IModelPropertyInternal;
					//
					// We *don't* want this property to be stored in the shared file.
					useCountProperty.AllowPersist = false;

					IHourlyRate sharedHourlyRate = null;
					// When the user dictionary has no rate with this Id, Visible and UseCount keep
					// the values the base load gave and are not marked loaded here.
					if (categoryDictionary.HourlyRates.ContainsId(hourlyRate.Id))
					{
						//
						// Set the visible property.
						sharedHourlyRate = categoryDictionary.HourlyRates[hourlyRate.Id];
						visibleProperty.ValueInternal = sharedHourlyRate.IsVisible;
						visibleProperty.Loaded = true;

						//
						// Set the use-count.
						sharedHourlyRate = categoryDictionary.HourlyRates[hourlyRate.Id];
						useCountProperty.ValueInternal = sharedHourlyRate.UseCount;
						useCountProperty.Loaded = true;
					}
				}
			}
			return hourlyRate;
		}


		/// <summary>
		/// The base result is returned unchanged; the copy into the user dictionary does not affect
		/// it.
		/// </summary>
		public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			bool result = base.PreprocessCommit(item, parentProperty);

			LatteModel latteModel = ((IModelItemTypeInternal)base.ItemType).Model as LatteModel;
			if (latteModel.IsSharedCategoryDictionary)
			{
				ICategoryDictionary categoryDictionary = latteModel.UserCategoryDictionary;
				if (categoryDictionary != null)
				{
					// The item must be a HourlyRate, since the cast result is used without a null
					// check.
					HourlyRate itemToCommit = item as HourlyRate;
					// For example, a rate whose Id is absent gets a fresh copy added. A rate whose
					// Id is present and marked for commit overwrites the entry, read-only
					// properties and collections included. A rate that is present but unmarked
					// leaves the entry as it is.
					if (!categoryDictionary.HourlyRates.ContainsId(itemToCommit.Id))
					{
						//
						// Auto-add.
						IHourlyRate addItem = categoryDictionary.CreateHourlyRate();
						addItem.UpdateFrom(itemToCommit);
						categoryDictionary.HourlyRates.Add(addItem);
					}
					else if (itemToCommit.MarkedForCommit)
					{
						//
						// Auto-edit.
						IHourlyRate editItem = categoryDictionary.HourlyRates[itemToCommit.Id];
						editItem.UpdateFrom(itemToCommit, UpdateMode.UseROProperties | UpdateMode.UseROCollections);
					}
				}
			}
			return result;
		}
	}
}
