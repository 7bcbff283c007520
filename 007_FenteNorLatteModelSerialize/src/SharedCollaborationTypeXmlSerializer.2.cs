using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Schema;
using FenteNor.Cafe.Model.Query;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// In shared-dictionary mode, the visibility of each shared collaboration type is taken from
	/// the user's own copy. New or changed shared entries are also copied into that copy.
	/// </summary>
	public class SharedCollaborationTypeXmlSerializer
		:
		CollaborationTypeXmlSerializer
	{
		public SharedCollaborationTypeXmlSerializer(IModelItemType modelItemType)
			:
			base(modelItemType)
		{
		}


		/// <summary>
		/// Visibility is not persisted to the shared file here. When the user's copy holds the same
		/// id, its value replaces the loaded one, so each user keeps their own visibility setting.
		/// </summary>
		public override IModelItem Load(IModelItemInternal item)
		{
			ICollaborationType collaborationType = base.Load(item) as ICollaborationType;

			LatteModel model = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;

			if (model.IsSharedCategoryDictionary)
			{
				ICategoryDictionary categoryDictionary = model.UserCategoryDictionary;

				if (categoryDictionary != null)
				{
					IModelPropertyInternal isVisibleProperty = collaborationType.GetProperty(
						"D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", null, true) as IModelPropertyInternal;

					isVisibleProperty.AllowPersist = false;

					ICollaborationType userCategory = null;

					if (categoryDictionary.CollaborationTypes.ContainsId(collaborationType.Id))
					{
						userCategory = categoryDictionary.CollaborationTypes[collaborationType.Id] as ICollaborationType;
						isVisibleProperty.ValueInternal = userCategory.IsVisible;
						isVisibleProperty.Loaded = true;
					}
				}
			}

			return collaborationType;
		}

		/// <summary>
		/// Ids missing from the user's copy are added as new copies. Existing ones are refreshed
		/// only when the shared item is marked for commit, and read-only fields are overwritten in
		/// that case.
		/// </summary>
		public override Boolean PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			Boolean result = base.PreprocessCommit(item, parentProperty);

			LatteModel model = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;

			if (model.IsSharedCategoryDictionary)
			{
				ICategoryDictionary categoryDictionary = model.UserCategoryDictionary;

				if (categoryDictionary != null)
				{
					CollaborationType collaborationType = item as CollaborationType;

					if (!categoryDictionary.CollaborationTypes.ContainsId(collaborationType.Id))
					{
						ICollaborationType userCategory = categoryDictionary.CreateCollaborationType();

						userCategory.UpdateFrom(collaborationType, UpdateMode.CheckCollectionAssociationsAndParentAssociations);

						categoryDictionary.CollaborationTypes.Add(userCategory);
					}
					else if (collaborationType.MarkedForCommit)
					{
						ICollaborationType userCategory = categoryDictionary.CollaborationTypes[collaborationType.Id];

						userCategory.UpdateFrom(collaborationType,
							UpdateMode.CheckCollectionAssociationsAndParentAssociations
							| UpdateMode.IgnoreReadOnly);
					}
				}
			}

			return result;
		}
	}
}
