/*
 * Reads and writes one XML file per day of activities. The root element is RecDay, holding a
 * tipVersion attribute, a LastWriteTimeUtc value handled by FilePropertySerializer, and a RecJobs
 * list whose RecJob entries go through ActivityXmlSerializer. The file path comes from the parent
 * property's Id. PreloadIdentifier copies that same Id onto each loaded item, with backslashes
 * turned into hyphens. Delete removes the file through the base class and then, when the model
 * allows it, prunes up to two empty folders above it, found from the same path GetFileFullName
 * builds.
 */
using System;
using System.IO;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
   public class ActivityDayXmlSerializer : XmlFileModelItemSerializer
   {
      // TipVersion
      static Guid tipVersionPropertyId = new Guid("FBE56BBC-ABD5-4F30-8074-44E1996B42B3");

      // LastWriteTime
      static Guid LastWriteTimePropertyId = new Guid("7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474");

      // Activities
      static Guid RecJobsPropertyId = new Guid("DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB");

      /// <summary>
      /// Binds each XML name to a model property id from the static fields above. Only
      /// LastWriteTime goes through a non-XML serializer, FilePropertySerializer, and it is
      /// registered with isPermanent set.
      /// </summary>
      public ActivityDayXmlSerializer( IModelItemType modelItemType )
         : base( modelItemType )
      {
         Type serType = typeof( XmlSimpleAttributeValuePropertySerializer );
         this.AddXmlModelPropertySerializer( tipVersionPropertyId, "tipVersion", serType ); // Inverse mapping from EXCEL 2007 file
         bool isPermanent = true;
         this.AddModelPropertySerializer( LastWriteTimePropertyId, "LastWriteTimeUtc", typeof( FilePropertySerializer ), isPermanent );
         this.AddXmlModelItemListMapPropertySerializer( RecJobsPropertyId, "RecJobs", "RecJob", typeof( IActivity ), typeof( ActivityXmlSerializer ) );
      }

      /// <summary>
      /// The parent property's Id may contain backslashes, which become hyphens here: an Id a\b\c
      /// gives the item the Id a-b-c. When the item has no Id property, nothing is set.
      /// </summary>
      public override void PreloadIdentifier( IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject )
      {
         // Add Date from parent property name to each Activity to make caching faster
         IModelPropertyInternal prop = item.GetProperty( NamedModelObject.IdPropertyId ) as IModelPropertyInternal;
         if( prop != null )
         {
            // This assumes parentProperty also implements INamedModelObject, the same cast
            // GetFileFullName relies on to build the path.
            string date = ((INamedModelObject)parentProperty).Id;
            prop.ValueInternal = date.Replace( "\\", "-" );
            prop.Loaded = true;
         }
      }

      public override void Delete( IModelItemInternal item, IModelPropertyInternal parentProperty )
      {
         // First delete file
         base.Delete( item, parentProperty );

         // Then delete empty folder
         IModelPropertyTypeInternal propType = parentProperty.PropertyType as IModelPropertyTypeInternal;
         ILatteModel latteModel = propType.Model as ILatteModel;
         // Example: with root R and parent Id x\y\z, the file is R\x\y\z.xml. After it is deleted,
         // R\x\y is removed if empty, and only then is R\x checked.
         if( latteModel.AutoDeleteEmptyParentFolders )
         {
            ICafeDirectoryInfo directoryInfo = GetParentPersistenceObject( parentProperty ) as ICafeDirectoryInfo;
            IModelInternal modelInternal = propType.Model as IModelInternal;
            IPlatformProvider platformProvider = modelInternal.PlatformProvider;
            string fileFullName = GetFileFullName( parentProperty, directoryInfo, false );
            string dirName = Path.GetDirectoryName( fileFullName );
            ICafeDirectoryInfo dirInfo = platformProvider.CreateDirectoryInfo( dirName );
            // The grandparent folder is examined only after this folder was found empty and
            // deleted, so at most two levels are removed and never the root passed in.
            if( dirInfo.IsEmpty )
            {
               dirInfo.Delete( false );

               string dirName2 = Path.GetDirectoryName( dirName );
               ICafeDirectoryInfo dirInfo2 = platformProvider.CreateDirectoryInfo( dirName2 );
               if( dirInfo2.IsEmpty )
               {
                  dirInfo2.Delete( false );
               }
            }
         }
      }

      #region IModelSerializer

      /// <summary>
      /// Backslashes in the Id yield nested folders: root R with Id x\y\z gives R\x\y\z.xml.
      /// createDirectory is not consulted here.
      /// </summary>
      public override string GetFileFullName( IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory )
      {
         return System.IO.Path.Combine( directoryInfo.FullName, ((INamedModelObject)parentProperty).Id ) + ".xml";
      }

      protected override string GetXmlRootNodeName()
      {
         return "RecDay";
      }

      #endregion
   }
}
