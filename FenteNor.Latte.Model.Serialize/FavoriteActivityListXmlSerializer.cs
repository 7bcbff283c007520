/*
 * Stores one tab's favorite activities in a file of their own, laid out like a day file. It has
 * root RecDay, version and product code attributes, a LastWriteTimeUtc file value, and RecJob
 * entries handled by FavoriteActivityXmlSerializer. The path is the owning tab descriptor's
 * FileName, placed in the parent folder serializer's FolderFullName, or in the given directory
 * when that is empty. PreprocessCommit gives a tab with no FileName a free TipFavorites name.
 * PreloadIdentifier derives the list Id from the file name on load, so Id and file name stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.IO;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
   public class FavoriteActivityListXmlSerializer : XmlFileModelItemSerializer
   {
      // Version
      static readonly Guid tipVersionPropertyId = new Guid("E81008B4-AD8B-4F1B-A613-E44F451589EB");

      // Product
      static readonly Guid productCodePropertyId = new Guid("2CBD567F-2EF2-4022-A2AE-DB9E538D23ED");

      // LastWriteTime
      static Guid LastWriteTimePropertyId = new Guid( "E3C9901D-8534-4E9B-B512-688D4A58EAD2" );

      // RecJobs
      static Guid RecJobsPropertyId = new Guid("9102D519-C24F-4D41-9CE6-2AB6FA67AE96");


      public FavoriteActivityListXmlSerializer(IModelItemType modelItemType)
         : base(modelItemType)
      {
         Type serType = typeof(XmlSimpleAttributeValuePropertySerializer);
         this.AddXmlModelPropertySerializer(tipVersionPropertyId, "tipVersion", serType); // Inverse mapping from EXCEL 2007 file
         Type serType2 = typeof(XmlSimpleAttributeValuePropertySerializer);
         this.AddXmlModelPropertySerializer(productCodePropertyId, "productCode", serType2); // Inverse mapping from EXCEL 2007 file
         bool isPermanent = true;
         this.AddModelPropertySerializer(LastWriteTimePropertyId, "LastWriteTimeUtc", typeof(FilePropertySerializer), isPermanent);
         this.AddXmlModelItemListMapPropertySerializer(RecJobsPropertyId, "RecJobs", "RecJob", typeof(IFavoriteActivity), typeof(FavoriteActivityXmlSerializer));
      }

      /// <summary>
      /// The base runs first. Then, only when the root persistence object is a file, the Id is
      /// overwritten with the file name without extension: a file TipFavorites2.xml gives Id
      /// TipFavorites2. A null persistenceObject makes fileInfo null and keeps the base result.
      /// </summary>
      public override void PreloadIdentifier( IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject )
      {
         // Add id from file name,
         base.PreloadIdentifier( item, parentProperty, persistenceObject );

         ICafeFileInfo fileInfo = persistenceObject?.RootPersistenceObject as ICafeFileInfo;
         if( fileInfo != null )
         {
            IModelPropertyInternal prop = item.GetProperty( NamedModelObject.IdPropertyId ) as IModelPropertyInternal;
            prop.ValueInternal = Path.GetFileNameWithoutExtension( fileInfo.FullName );
         }
      }

      #region IModelSerializer

      /// <summary>
      /// Returns null when the owning tab has no FileName or no parent folder serializer is found.
      /// The property's owner is assumed to be a DayViewSidePaneTabDescriptor.
      /// </summary>
      public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
      {
         string fileFullName = null;
         DayViewSidePaneTabDescriptor tabDescr = (parentProperty as IModelPropertyInternal).ParentObject as DayViewSidePaneTabDescriptor;
         if( tabDescr.FileName != null )
         {
            IFolderModelItemSerializerInternal parentFolderSerInternal = this.GetParentFolderModelItemSerializerInternal();
            if( parentFolderSerInternal != null )
            {
               if( string.IsNullOrEmpty( parentFolderSerInternal.FolderFullName ) )
               {
                  fileFullName = Path.Combine( directoryInfo.FullName, tabDescr.FileName );
               }
               else
               {
                  fileFullName = Path.Combine( parentFolderSerInternal.FolderFullName, tabDescr.FileName );
               }
            }
         }
         return fileFullName;
      }

      /// <summary>
      /// Applies the same folder rule as GetFileFullName but without a file name. It returns null
      /// when no parent folder serializer exists, and PreprocessCommit covers that case by falling
      /// back to directoryInfo.
      /// </summary>
      public override string GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
      {
         string rootFolderFullName = null;
         IFolderModelItemSerializerInternal parentFolderSerInternal = this.GetParentFolderModelItemSerializerInternal();
         if( parentFolderSerInternal != null )
         {
            if( string.IsNullOrEmpty( parentFolderSerInternal.FolderFullName ) )
            {
               rootFolderFullName = directoryInfo.FullName;
            }
            else
            {
               rootFolderFullName = parentFolderSerInternal.FolderFullName;
            }
         }
         return rootFolderFullName;
      }

      protected override string GetXmlRootNodeName()
      {
         return "RecDay"; // unfortunately needs to be this way to read 2008 preferences
      }

      /// <summary>
      /// Walks seven ParentObject levels up from the property to reach the item whose serializer
      /// supplies the persistence object, passing false to GetCreatePersistenceObject. The fixed
      /// depth ties this to the shape of the model tree, so changing the nesting changes which
      /// object is reached.
      /// </summary>
      protected override object GetParentPersistenceObject( IModelPropertyInternal parentProperty )
      {
         IModelItemInternal recDayObject = parentProperty.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject as IModelItemInternal;
         IModelItemSerializerInternal recDayOserializer = recDayObject.ItemType.ItemSerializer as IModelItemSerializerInternal;
         return recDayOserializer.GetCreatePersistenceObject( recDayObject, false );
      }

      /// <summary>
      /// Acts only when item is non-null and the tab's FileName is still unset; an existing
      /// FileName is kept. The base's skip flag is returned unchanged.
      /// </summary>
      public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
      {
         bool skipCommit = base.PreprocessCommit(item, parentProperty);
         // Fake support for manual added objects
         if (item != null)
         {
            DayViewSidePaneTabDescriptor tabDescr = (parentProperty as IModelPropertyInternal).ParentObject as DayViewSidePaneTabDescriptor;
            IModelPropertyInternal idProp = tabDescr.GetProperty(DayViewSidePaneTabDescriptor.FileNamePropertyId) as IModelPropertyInternal;
            if (idProp.Value == null)
            {
               // Create a unique file name, which doesn't collide with Legacy and automatically generated file names.
               HashSet<string> fileNamesInUse = new HashSet<string>();
               // The side pane sits four ParentObject levels above the tab. The names of all its
               // tabs are collected, so two tabs never get the same file even before either file
               // exists on disk.
               IDayViewSidePaneDescriptor dayViewSidebar = tabDescr.ParentObject.ParentObject.ParentObject.ParentObject as IDayViewSidePaneDescriptor;
               foreach( DayViewSidePaneTabDescriptor fileNameTabDescr in dayViewSidebar.SidePaneTabDescriptors )
               {
                  if(fileNameTabDescr.FileName != null)
                  {
                     fileNamesInUse.Add(fileNameTabDescr.FileName);
                  }
               }
               ICafeDirectoryInfo directoryInfo = GetParentPersistenceObject( parentProperty ) as ICafeDirectoryInfo; //Has to be directory info, because type is the same as for parent.
               // Candidates are tried in order: TipFavorites.xml, TipFavorites1.xml,
               // TipFavorites2.xml, and so on. Example: TipFavorites.xml exists on disk and
               // TipFavorites1.xml is taken by another tab, so nextInd ends past 2 and
               // TipFavorites2.xml is chosen. The disk check uses the root folder, or
               // directoryInfo when that is null.
               int nextInd = 0;
               string fileNameBase;
               string filePathName;
               do
               {
                  fileNameBase = "TipFavorites" + (nextInd == 0 ? "" : nextInd.ToString()) + ".xml";
                  filePathName = Path.Combine(GetRootFolderFullName(parentProperty, directoryInfo, false) ?? directoryInfo.FullName, fileNameBase);
                  nextInd++;
               }
               while (File.Exists(filePathName) || fileNamesInUse.Contains(fileNameBase) );

               // The list Id becomes the chosen name without extension, matching what
               // PreloadIdentifier derives on reload. The tab's FileName is set and flagged for
               // commit as well.
               IModelPropertyInternal idPropFavoriteActivityList = item.GetProperty(FavoriteActivityList.IdPropertyId) as IModelPropertyInternal;
               idPropFavoriteActivityList.ValueInternal = Path.GetFileNameWithoutExtension(filePathName);
               idProp.Value = fileNameBase;
               idProp.MarkedForCommit = true;
            }
         }
         return skipCommit;
      }
      #endregion
   }
}
