/*
 * Adds to PersonXmlSerializer the exchange with the user category dictionary when the model uses a
 * shared one. Load takes a person's visibility and use count from the user dictionary entry with
 * the same Id and clears AllowPersist on both. PreprocessCommit adds unknown persons to the user
 * dictionary as deep copies and updates known ones that are marked for commit. Unlike the category
 * serializers, the property ids come from Person rather than ModelCategory.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
   public class SharedPersonXmlSerializer : PersonXmlSerializer
   {
      public SharedPersonXmlSerializer(IModelItemType modelItemType)
         : base(modelItemType)
      {
      }


      public override IModelItem Load(IModelItemInternal item)
      {
         IPerson modelPerson = base.Load(item) as IPerson;
         LatteModel latteModel = ((ItemType as Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

         // Without a shared dictionary, or when no user dictionary exists, the person is returned
         // as the base loaded it.
         if (latteModel.IsSharedCategoryDictionary)
         {
            ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
            if (categoryDictWin != null)
            {
               IModelPropertyInternal visibleProp = modelPerson.GetProperty(Person.VisiblePropertyId) as IModelPropertyInternal;
               visibleProp.AllowPersist = false;
               IModelPropertyInternal useCountProp = modelPerson.GetProperty(Person.UseCountPropertyId) as IModelPropertyInternal;
               useCountProp.AllowPersist = false;
               IPerson categoryDictPerson = null;
               // Example: a user dictionary person with IsVisible true and UseCount 12 sets those
               // values on the loaded person and marks both Loaded. Without a match they keep the
               // file values.
               if (categoryDictWin.Persons.ContainsId(modelPerson.Id))
               {
                  categoryDictPerson = categoryDictWin.Persons[modelPerson.Id];
                  visibleProp.ValueInternal = categoryDictPerson.IsVisible;
                  visibleProp.Loaded = true;
                  categoryDictPerson = categoryDictWin.Persons[modelPerson.Id];
                  useCountProp.ValueInternal = categoryDictPerson.UseCount;
                  useCountProp.Loaded = true;
               }
            }
         }
         return modelPerson;
      }

      public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
      {
         // The skip flag from the base is what the caller receives. The dictionary update below
         // never changes it.
         bool skipCommit = base.PreprocessCommit(item, parentProperty);
         LatteModel latteModel = ((ItemType as Cafe.Model.IModelItemTypeInternal).Model as LatteModel);

         if (latteModel.IsSharedCategoryDictionary)
         {
            ICategoryDictionary categoryDictWin = latteModel.UserCategoryDictionary;
            if (categoryDictWin != null)
            {
               Person categoryPers = item as Person;
               // A person with an unknown Id is added as a DeepCopy. A known person is updated
               // only when MarkedForCommit, using ShallowCopy with the use count, visible and
               // reset-modified-date flags.
               if (!categoryDictWin.Persons.ContainsId(categoryPers.Id))
               {
                  // Need to add it
                  IPerson newPerson = categoryDictWin.CreatePerson();
                  newPerson.UpdateFrom(categoryPers, Cafe.Model.UpdateMode.DeepCopy);
                  categoryDictWin.Persons.Add(newPerson);
               }
               else
               {
                  // We get events for Picture, because Picture property is loaded atm we check for equal parent tree up to Person.
                  // We don't get it for activities in day files, but doesn't matter there.
                  if (categoryPers.MarkedForCommit)
                  {
                     // From here we are saving old state as NamedModelObject is reused for each Person.
                     IPerson categoryDictPers = categoryDictWin.Persons[categoryPers.Id];
                     // Need to update it
                     categoryDictPers.UpdateFrom(categoryPers, Cafe.Model.UpdateMode.ShallowCopy | Cafe.Model.UpdateMode.UpdateUseCount | Cafe.Model.UpdateMode.UpdateVisible | Cafe.Model.UpdateMode.ResetModifiedDate);
                  }
               }
            }
         }

         return skipCommit;
      }
   }
}
