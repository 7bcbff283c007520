using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Utility;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Utility;
using FenteNor.Latte.Model;

namespace FenteNor.Latte.Model.Serialize
{
	public class SharedProjectXmlSerializer : ProjectXmlSerializer
	{
		public SharedProjectXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
		}

		/// <summary>
		/// For a shared project, IsVisible and UseCount are per-user values: they are taken from
		/// the user's own project with the same id and never saved to the shared file.
		/// </summary>
		public override IModelItem Load(IModelItemInternal item)
		{
			IProject project = base.Load (item) as IProject;

			LatteModel model = (base.ItemType as IModelItemTypeInternal).Model as LatteModel;

			if (model.IsSharedCategoryDictionary)
			{
				// get the active user's category dictionary
				ICategoryDictionary userCategoryDictionary = model.UserCategoryDictionary;

				// With no user dictionary the project keeps whatever the shared file held for
				// these two properties.
				if (userCategoryDictionary != null)
				{
					// mark the IsVisible and UseCount properties as not persistable
					IModelPropertyInternal isVisibleProperty = project.GetProperty (Category.isVisiblePropertyType.Id, null, true) as IModelPropertyInternal;
					isVisibleProperty.AllowPersist = false;
					IModelPropertyInternal useCountProperty = project.GetProperty (Category.useCountPropertyType.Id, null, true) as IModelPropertyInternal;
					useCountProperty.AllowPersist = false;

					// check if we already have this project in the user's category dictionary
					IProject userCategoryDictionaryProject = null;

					// If the user has no matching project, both properties stay unloaded;
					// PreprocessCommit adds the user copy on the next commit.
					if (userCategoryDictionary.Projects.ContainsId (project.Id))
					{
						// get the user's category dictionary project
						userCategoryDictionaryProject = userCategoryDictionary.Projects [project.Id];
						isVisibleProperty.ValueInternal = userCategoryDictionaryProject.IsVisible;
						isVisibleProperty.Loaded = true;

						// get the user's category dictionary project
						userCategoryDictionaryProject = userCategoryDictionary.Projects[project.Id];
						useCountProperty.ValueInternal = userCategoryDictionaryProject.UseCount;
						useCountProperty.Loaded = true;
					}
				}
			}

			return project;
		}


		/// <summary>
		/// Keeps the user's category dictionary in step with shared projects before they are
		/// committed.
		/// </summary>
		public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			bool result = base.PreprocessCommit (item, parentProperty);

			LatteModel model = (base.ItemType as IModelItemTypeInternal).Model as LatteModel;

			if (model.IsSharedCategoryDictionary)
			{
				// get the active user's category dictionary
				ICategoryDictionary userCategoryDictionary = model.UserCategoryDictionary;

				if (userCategoryDictionary != null)
				{
					Project sharedProject = item as Project;

					// A shared project unknown to the user is copied in with
					// UpdateMode.IfAllNewID; a known one is updated only when it is marked for
					// commit.
					if (userCategoryDictionary.Projects.ContainsId(sharedProject.Id) == false)
					{
						Project userCategoryProject = userCategoryDictionary.CreateProject() as Project;
						userCategoryProject.UpdateFrom(sharedProject, UpdateMode.IfAllNewID);
						userCategoryDictionary.Projects.Add(userCategoryProject);
					}
					else if (sharedProject.MarkedForCommit)
					{
						IProject userCategoryProject = userCategoryDictionary.Projects[sharedProject.Id];
						userCategoryProject.UpdateFrom(sharedProject, UpdateMode.CleanModify);
					}

				}

			}

			return result;
		}
	}
}
