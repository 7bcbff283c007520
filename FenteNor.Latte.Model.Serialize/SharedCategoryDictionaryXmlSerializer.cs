/*
 * Reads and writes the shared configuration file TipConfiguration.xml, whose root element is
 * TipConfiguration. It holds version and product code attributes and seven category lists: work
 * types, projects, teamworks, persons, leave types, hourly rates and weekday descriptors. Each
 * list is a container element with one child element per entry. The folder comes from
 * FolderFullName when it is set, otherwise from the directory the caller passes, and
 * GetFileFullName and GetRootFolderFullName apply that same rule.
 */
using FenteNor.Cafe.Model.Serialize;

using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model.Serialize
{
   public class SharedCategoryDictionaryXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
   {
      // Version"TipVersion"
      static readonly System.Guid tipVersionPropertyId = new System.Guid( "0D7B5EEC-8416-49E1-A767-67C378A367CF" );

      // Product"productCode"
      static readonly System.Guid productCodePropertyId = new System.Guid( "E02B654B-4476-4FAB-8910-A2752FD3D6AF" );

      // WorkTypes
      static System.Guid WorkTypesPropertyId = new System.Guid( "6078775E-FF5D-4CD6-8FC1-DD28170ECCEB" );

      // Projects
      static System.Guid ProjectsPropertyId = new System.Guid( "DAB20D31-F56C-4277-81E5-3F72783F093F" );

      // Teamworks
      static System.Guid TeamworksPropertyId = new System.Guid( "56321013-C168-49B0-9254-1F1DCC225CA3" );

      // Persons
      static System.Guid PersonsPropertyId = new System.Guid( "63CA78DF-DF12-4726-8CDD-F2A430F3B18F" );

      // LeaveTypes
      static System.Guid LeaveTypesPropertyId = new System.Guid( "D5BAA33D-E943-4279-9BEF-AC1F35D0AE05" );

      // HourlyRates
      static System.Guid HourlyRatesPropertyId = new System.Guid( "09F257A3-715A-470E-901C-13E1132D13A2" );

      // WeekdayDescriptors
      static System.Guid DayOfWeekDescriptorsPropertyId = new System.Guid( "C4F498E3-D7EA-4EDF-A5DB-AF4FE1D309FE" );

      #region Variables

      /// <summary>
      /// Starts as null and is set from outside through FolderFullName. Null and empty both mean
      /// the directory passed in is used.
      /// </summary>
      string folderFullName = null;

      #endregion

      #region Constructors

      public SharedCategoryDictionaryXmlSerializer(FenteNor.Cafe.Model.ModelItemType modelItemType)
         : base(modelItemType)
      {
         System.Type serType = typeof(FenteNor.Cafe.Model.Serialize.XmlSimpleAttributeValuePropertySerializer);
         this.AddXmlModelPropertySerializer(tipVersionPropertyId, "tipVersion", serType); // Inverse mapping from EXCEL 2007 file
         System.Type serType2 = typeof(FenteNor.Cafe.Model.Serialize.XmlSimpleAttributeValuePropertySerializer);
         this.AddXmlModelPropertySerializer(productCodePropertyId, "productCode", serType2); // Inverse mapping from EXCEL 2007 file
         this.AddXmlModelItemListMapPropertySerializer( WorkTypesPropertyId, "WorkTypes", "WorkType", typeof( IWorkType ), typeof( SharedWorkTypeXmlSerializer ) );
         this.AddXmlModelItemListMapPropertySerializer( ProjectsPropertyId, "Projects", "Project", typeof( IProject ), typeof( SharedProjectXmlSerializer ) );
         this.AddXmlModelItemListMapPropertySerializer( TeamworksPropertyId, "Teamworks", "Teamwork", typeof( ICollaborationType ), typeof( SharedCollaborationTypeXmlSerializer ) );
         this.AddXmlModelItemListMapPropertySerializer( PersonsPropertyId, "Persons", "Person", typeof( IPerson ), typeof( SharedPersonXmlSerializer ) );
         this.AddXmlModelItemListMapPropertySerializer( LeaveTypesPropertyId, "LeaveTypes", "LeaveType", typeof( ILeaveType ), typeof( SharedLeaveTypeXmlSerializer ) );
         this.AddXmlModelItemListMapPropertySerializer( HourlyRatesPropertyId, "HourlyRates", "HourlyRate", typeof( IHourlyRate ), typeof( SharedHourlyRateXmlSerializer ) );
         // Weekday descriptors are the only list here that uses a serializer other than a Shared
         // one. Teamworks entries map to ICollaborationType.
         this.AddXmlModelItemListMapPropertySerializer( DayOfWeekDescriptorsPropertyId, "DayOfWeekDescriptors", "DayOfWeekDescriptor", typeof( IWeekdayDescriptor ), typeof( WeekdayDescriptorXmlSerializer ) );
      }

      #endregion


      #region IFolderModelItemSerializerInternal

      /// <summary>
      /// Implements IFolderModelItemSerializerInternal. FavoriteActivityListXmlSerializer reads
      /// FolderFullName from its parent folder serializer with the same rule that empty means fall
      /// back to the given directory.
      /// </summary>
      public string FolderFullName
      {
         get
         {
            return this.folderFullName;
         }
         set
         {
            this.folderFullName = value;
         }
      }

      #endregion


      #region IModelSerializer

      /// <summary>
      /// Example: with FolderFullName empty and directory R, the result is R\TipConfiguration.xml;
      /// with FolderFullName set to F, it is F\TipConfiguration.xml. createDirectory is not
      /// consulted.
      /// </summary>
      public override string GetFileFullName( IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory )
      {
         string fileFullName = null;
         if( string.IsNullOrEmpty( this.FolderFullName ) )
         {
            fileFullName = System.IO.Path.Combine( directoryInfo.FullName, "TipConfiguration.xml" );
         }
         else
         {
            fileFullName = System.IO.Path.Combine( this.FolderFullName, "TipConfiguration.xml" );
         }
         return fileFullName;
      }

      public override string GetRootFolderFullName( IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory )
      {
         string rootFolderFullName = null;
         if( string.IsNullOrEmpty( this.FolderFullName ) )
         {
            rootFolderFullName = directoryInfo.FullName;
         }
         else
         {
            rootFolderFullName = this.FolderFullName;
         }
         return rootFolderFullName;
      }

      protected override string GetXmlRootNodeName()
      {
         return "TipConfiguration";
      }

      #endregion
   }
}
