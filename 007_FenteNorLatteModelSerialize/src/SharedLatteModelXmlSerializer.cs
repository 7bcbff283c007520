using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Root serializer of the model. Each registration ties a property id to the serializer for
	/// that part of the model.
	/// </summary>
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
				"1571F536-08ED-4536-9DD2-78097500C849",
				typeof(UserPreferencesXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				"EB1F7C27-D3BE-4476-AB84-014AC87459B7",
				typeof(SharedCategoryDictionaryXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				"F3BE3B0D-1C4F-4735-ACB6-4893691D5440",
				typeof(CategoryDictionaryXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				"87767E57-C5DD-4809-B86B-036488713195",
				typeof(ActivityDaysXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				"9010E4A5-0073-427E-B1F3-69D3CF8D4AC9",
				typeof(CalendarDaysXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				"68D7D7A9-E846-4BF0-81A8-37582CA9EEEB",
				typeof(DayViewSidePaneDescriptorXmlSerializer),
				false);

			this.AddModelItemPropertySerializer(
				"C8FF8C22-CBAC-4A1C-9A31-AF59A940E288",
				typeof(DraftItemRepositoryXmlSerializer),
				false);

		}


		/// <summary>
		/// Before a commit in shared-dictionary mode, the user's own dictionary is kept in step
		/// with the shared one. It is created when the shared dictionary exists and the user's copy
		/// does not, and it is dropped when the shared dictionary is gone.
		/// </summary>
		public override Boolean PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			// The cast result is used without a null check, so the item must be a LatteModel.
			LatteModel latteModel = item as LatteModel;

			if (latteModel.IsSharedCategoryDictionary)
			{
				IModelPropertyInternal sharedDictionaryProperty = latteModel.GetProperty(
					"EB1F7C27-D3BE-4476-AB84-014AC87459B7",
					null,
					true) as IModelPropertyInternal;

				// Nothing is synchronised unless the shared dictionary has been loaded, so an
				// unread shared list never removes or creates the user's copy.
				if (sharedDictionaryProperty.Loaded)
				{
					ICategoryDictionary sharedDictionary = latteModel.CategoryDictionary;
					ICategoryDictionary categoryDictionary = latteModel.UserCategoryDictionary;

					if (sharedDictionary != null && categoryDictionary == null)
					{
						categoryDictionary = latteModel.CreateUserCategoryDictionary();

						// Reading Count on each list in both dictionaries loads or creates every
						// list before the new user dictionary is attached to the model. Weekday
						// descriptors are not touched here.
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

					// The user's copy takes the shared version and product code, so both files
					// carry the same header values.
					if (categoryDictionary != null && sharedDictionary != null)
					{
						categoryDictionary.VersionNumber = sharedDictionary.VersionNumber;
						categoryDictionary.ProductCode = sharedDictionary.ProductCode;
					}
				}
			}

			return base.PreprocessCommit(item, parentProperty);
		}
	}
}
