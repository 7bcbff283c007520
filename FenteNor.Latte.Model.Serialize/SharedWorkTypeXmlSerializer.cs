/*
 * Extends WorkTypeXmlSerializer so that, with a shared category dictionary, per-user data about a
 * work type lives in the user dictionary. After the base load, Visible and UseCount are barred
 * from persisting and are taken from the user dictionary's work type with the same Id. Before
 * commit, the work type is mirrored there. It is added when unknown, or copied over the existing
 * entry when MarkedForCommit is set. Nothing beyond the base behaviour happens when the dictionary
 * is not shared or the user dictionary is null.
 */
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class SharedWorkTypeXmlSerializer : WorkTypeXmlSerializer
	{
		public SharedWorkTypeXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{ }

		/// <summary>
		/// Relies on the model being a LatteModel and the loaded item being an IWorkType, since
		/// neither cast is checked.
		/// </summary>
		public override IModelItem Load(IModelItemInternal item)
		{
			IWorkType workType = base.Load(item) as IWorkType;

			LatteModel latteModel = ((IModelItemTypeInternal)base.ItemType).Model as LatteModel;
			if (latteModel.IsSharedCategoryDictionary)
			{
				ICategoryDictionary categoryDictionary = latteModel.UserCategoryDictionary;
				if (categoryDictionary != null)
				{
					IModelPropertyInternal visibleProperty = workType.GetProperty(CategoryConstants.IdIsVisible) as IModelPropertyInternal;
					//
					// We *don't* want this property to be stored in the shared file.
					visibleProperty.AllowPersist = false;

					IModelPropertyInternal useCountProperty = workType.GetProperty(CategoryConstants.IdUseCount) as IModelPropertyInternal;
					//
					// We *don't* want this property to be stored in the shared file.
					useCountProperty.AllowPersist = false;

					IWorkType sharedWorkType = null;
					// A work type missing from the user dictionary keeps the Visible and UseCount
					// values from the base load. Both are still blocked from persisting.
					if (categoryDictionary.WorkTypes.ContainsId(workType.Id))
					{
						//
						// Set the visible property.
						sharedWorkType = categoryDictionary.WorkTypes[workType.Id];
						visibleProperty.ValueInternal = sharedWorkType.IsVisible;
						visibleProperty.Loaded = true;

						//
						// Set the use-count.
						sharedWorkType = categoryDictionary.WorkTypes[workType.Id];
						useCountProperty.ValueInternal = sharedWorkType.UseCount;
						useCountProperty.Loaded = true;
					}
				}
			}
			return workType;
		}


		/// <summary>
		/// The return value comes only from the base class; the mirroring below cannot change it.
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
					WorkType itemToCommit = item as WorkType;
					// Case order matters: a missing Id always adds, even if the item is unmarked.
					// An existing Id is updated only when MarkedForCommit is set.
					if (!categoryDictionary.WorkTypes.ContainsId(itemToCommit.Id))
					{
						//
						// Auto-add.
						IWorkType addWorkType = categoryDictionary.CreateWorkType();
						addWorkType.UpdateFrom(itemToCommit);
						categoryDictionary.WorkTypes.Add(addWorkType);
					}
					else if (itemToCommit.MarkedForCommit)
					{
						//
						// Auto-edit.
						IWorkType editWorkType = categoryDictionary.WorkTypes[itemToCommit.Id];
						// The UpdateMode flags make the copy include read-only properties and
						// collections as well.
						editWorkType.UpdateFrom(itemToCommit, UpdateMode.UseROProperties | UpdateMode.UseROCollections);
					}
				}
			}

			return result;
		}
	}
}
