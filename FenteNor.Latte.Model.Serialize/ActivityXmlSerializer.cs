/*
 * Maps one activity, a RecJob element, to and from XML. Start and end times go through the legacy
 * date-time serializer. The other fields use the default mapping: category ids, comment, title,
 * flags, modification date, job id, and a RecPersonIds list of RecPersonId entries handled by
 * PersonIdXmlSerializer. Create gives a newly created activity a model-generated Id when it has
 * none. Load turns the string "-1" into null for the project, work type and collaboration type
 * ids. FavoriteActivityXmlSerializer builds on this class and inherits all of these mappings.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
   public class ActivityXmlSerializer : XmlModelItemSerializer
   {
      // StartTime
      static Guid startTimePropertyId = new Guid("93CEC9C6-9572-44FB-95AA-10E6545AA07F");

      // EndTime
      static Guid endTimePropertyId = new Guid("D4CFEF42-4F66-4EE1-AF7E-64E9CA9CB429");

      // WorkTypeId
      static Guid workTypeIdPropertyId = new Guid("D70A5ACC-F9F1-4D0C-9A92-EC1B80913124");

      // ProjectId
      static Guid projectIdPropertyId = new Guid("99D4112A-AA0A-433C-B768-00FECA0DD6D0");

      // TeamworkId
      static Guid teamworkIdPropertyId = new Guid("E8A03086-04B5-40F1-A619-A9D937588637");

      // RecJob.Comment
      static Guid commentPropertyId = new Guid("5ABD35F2-B132-44E3-9D7B-8C1F093EEF0D");

      // Title
      static Guid titlePropertyId = new Guid("E5B37CAB-A4C3-4528-BD3E-24C11183D050");

      // Id Persons
      static Guid personIdPropertyId = new Guid("22C3989B-5D68-441B-86D4-AC6B84F29785");

      // Flags
      static Guid flagsPropertyId = new Guid("283DABAD-257B-4AE3-9104-D2E1B8ABC29D");

      // ModificationDateUTC
      static Guid modificationDateUTCPropertyId = new Guid("97DE9799-730A-4EB5-84F7-6DE8E5BE0DD2");

      // jobId
      static Guid jobIdPropertyId = new Guid("C9E7033A-C611-4213-B6E0-3E1B7329C92B");
      
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="modelItemType"></param>
      public ActivityXmlSerializer( IModelItemType modelItemType )
         : base( modelItemType )
      {
         // Only StartTime and EndTime name a serializer type; every other scalar here uses the
         // overload without one.
         this.AddXmlModelPropertySerializer( startTimePropertyId, "StartTime", typeof( XmlLegacyDateTimePropertySerializer ) ); // Inverse mapping from EXCEL 2007 file
         this.AddXmlModelPropertySerializer( endTimePropertyId, "EndTime", typeof( XmlLegacyDateTimePropertySerializer ) ); // Inverse mapping from EXCEL 2007 file
         this.AddXmlModelPropertySerializer( workTypeIdPropertyId, "WorkTypeId" );
         this.AddXmlModelPropertySerializer( projectIdPropertyId, "ProjectId" );
         this.AddXmlModelPropertySerializer( teamworkIdPropertyId, "TeamworkId" );
         this.AddXmlModelPropertySerializer( commentPropertyId, "Comment" );
         this.AddXmlModelPropertySerializer( titlePropertyId, "Title" );
         // Persons are stored as a container element RecPersonIds with one RecPersonId child per
         // IPersonId, each handled by PersonIdXmlSerializer.
         this.AddXmlModelItemListMapPropertySerializer( personIdPropertyId, "RecPersonIds", "RecPersonId", typeof( IPersonId ), typeof( PersonIdXmlSerializer ) );
         this.AddXmlModelPropertySerializer( flagsPropertyId, "Flag" );
         this.AddXmlModelPropertySerializer( modificationDateUTCPropertyId, "ModificationDateUTC" ); // only written to file if value specified in code, not Legacy
         this.AddXmlModelPropertySerializer( jobIdPropertyId, "JobId" ); // only written to file if value specified in code, not Legacy
      }

      /// <summary>
      /// The base builds the item first. A null or empty Id is then filled from the model's
      /// CreateGuid, so an activity created here never keeps a blank Id.
      /// </summary>
      public override FenteNor.Cafe.Model.IModelItem Create(FenteNor.Cafe.Model.IModelPropertyInternal parentProperty, FenteNor.Cafe.Model.Serialize.PersistenceObject persistenceObject)
      {
         IActivity activity = base.Create(parentProperty, persistenceObject) as IActivity;

         if (string.IsNullOrEmpty(activity.Id))
         {
            IModelInternal modelInternal = (parentProperty.PropertyType as IModelPropertyTypeInternal).Model as IModelInternal;
            activity.Id = modelInternal.CreateGuid();
         }
         return activity;
      }
         
      /// <summary>
      /// Each of the three ids is compared as a string against "-1". A match becomes null, and
      /// anything else, including an empty string, stays as loaded. Example: ProjectId "-1" and
      /// WorkTypeId "7" end as ProjectId null and WorkTypeId "7".
      /// </summary>
      public override FenteNor.Cafe.Model.IModelItem Load(FenteNor.Cafe.Model.IModelItemInternal item)
      {
         IActivity tipActivity = base.Load(item) as IActivity;
         // Fix for any empty WorkTypeId = -1 before LateModelUpgrade, Possible Note from downgrade from 2009(we loaded 2008 file stored as 2009?)
         if ("-1" == tipActivity.ProjectId)
         {
            tipActivity.ProjectId = null;
         }
         if ("-1" == tipActivity.WorkTypeId)
         {
            tipActivity.WorkTypeId = null;
         }
         if ("-1" == tipActivity.CollaborationTypeId)
         {
            tipActivity.CollaborationTypeId = null;
         }
         return tipActivity;
      }
   }
}
