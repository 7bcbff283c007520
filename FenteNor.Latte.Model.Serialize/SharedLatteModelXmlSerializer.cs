/*
 * Serializes the top-level model by handing each section to its own serializer: user preferences,
 * the shared and user category dictionaries, activity days, calendar days, day view panes and
 * draft items. Before a commit, a model that uses a loaded shared category dictionary has its user
 * copy kept in step. The copy is created if missing and cleared if the shared one is gone, then
 * given the shared version number and product code.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class SharedLatteModelXmlSerializer
		:
		XmlModelItemSerializer
	{
		public SharedLatteModelXmlSerializer(IModelItemType modelItemType)
			:
			base(modelItemType)
		{
			// FILL MODEL ITEM PROPERTIES:

			this.AddModelItemPropertySerializer(
				LatteModelConstants.IdUserPreferences,
				typeof(UserPreferencesXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				LatteModelConstants.IdCategoryDictionary,
				typeof(SharedCategoryDictionaryXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				LatteModelConstants.IdUserCategoryDictionary,
				typeof(CategoryDictionaryXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				LatteModelConstants.IdActivityDays,
				typeof(ActivityDaysXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				LatteModelConstants.IdCalendarDays,
				typeof(CalendarDaysXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				LatteModelConstants.IdDayViewSidePaneDescriptor,
				typeof(DayViewSidePaneDescriptorXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				LatteModelConstants.IdDraftItemRepository,
				typeof(DraftItemRepositoryXmlSerializer),
				false);

		}


		/// <summary>
		/// Assumes item is a LatteModel; for any other type latteModel is null and the property
		/// access throws.
		/// </summary>
		public override Boolean PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			LatteModel latteModel = item as LatteModel;

			if (latteModel.IsSharedCategoryDictionary)
			{
				IModelPropertyInternal sharedDictionaryProperty = latteModel.GetProperty(
					LatteModelConstants.IdCategoryDictionary,
					null,
					true) as IModelPropertyInternal;

				// If the shared dictionary property is not loaded, no step here touches either
				// dictionary.
				if (sharedDictionaryProperty.Loaded)
				{
					ICategoryDictionary sharedDictionary = latteModel.CategoryDictionary;
					ICategoryDictionary categoryDictionary = latteModel.UserCategoryDictionary;

					// Example: shared present and user missing creates a new user dictionary;
					// shared missing and user present clears it; if both are present or both
					// missing, the pair is left as is before the version copy.
					if (sharedDictionary != null && categoryDictionary == null)
					{
						categoryDictionary = latteModel.CreateUserCategoryDictionary();

						// These Count reads access each listed collection on both dictionaries
						// before the new user dictionary is assigned; the values are discarded.
						Int32 dummy;
						dummy = sharedDictionary.WorkTypes.Count;
						dummy = sharedDictionary.Projects.Count;
						dummy = sharedDictionary.CollaborationTypes.Count;
						dummy = sharedDictionary.Persons.Count;
						dummy = sharedDictionary.HourlyRates.Count;
						dummy = sharedDictionary.LeaveTypes.Count;

						dummy = categoryDictionary.WorkTypes.Count;
						dummy = categoryDictionary.Projects.Count;
						dummy = categoryDictionary.CollaborationTypes.Count;
						dummy = categoryDictionary.Persons.Count;
						dummy = categoryDictionary.HourlyRates.Count;
						dummy = categoryDictionary.LeaveTypes.Count;

						latteModel.UserCategoryDictionary = categoryDictionary;
					}
					else if (sharedDictionary == null && categoryDictionary != null)
					{
						categoryDictionary = null;

						latteModel.UserCategoryDictionary = null;
					}

					// Runs after either branch, so a newly created user dictionary also receives
					// the shared version number and product code.
					if (categoryDictionary != null && sharedDictionary != null)
					{
						categoryDictionary.VersionNumber = sharedDictionary.VersionNumber;
						categoryDictionary.ProductCode = sharedDictionary.ProductCode;
					}
				}
			}

			// The base call decides the return value in every case.
			return base.PreprocessCommit(item, parentProperty);
		}
	}
}
