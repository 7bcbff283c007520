/*
 * Maps one side pane tab descriptor to XML elements named after its properties. Its favorite
 * activity list is not written inline. It goes through FavoriteActivityListXmlSerializer, a file
 * serializer whose path is built from this descriptor's FileName, so FileName links each tab to
 * its separate favorites file.
 */
using FenteNor.Cafe.Model.Serialize;

using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model.Serialize
{
   public class DayViewSidePaneTabDescriptorXmlSerializer : XmlModelItemSerializer
   {
      // Id
      static System.Guid IdPropertyId = new System.Guid("C9E7033A-C611-4213-B6E0-3E1B7329C92B");

      // Title
      static System.Guid TitlePropertyId = new System.Guid("29C992D0-E9E4-4BF3-B3C2-51F222AE4DB6");

      // FavoriteActivityList
      static System.Guid FavoriteActivityListPropertyId = new System.Guid("41A9C376-FC55-47F3-94E4-A0AB2099FAC4");

      // FileName
      static System.Guid FileNamePropertyId = new System.Guid("10BD396C-C123-47A4-B3B5-99B4F6BD3BF6");

      // Visible
      static System.Guid VisiblePropertyId = new System.Guid("25C9A5EA-839B-468F-8CF4-DF197E293A6C");

      // Expanded
      static System.Guid ExpandedPropertyId = new System.Guid("EFB975A8-0941-455F-835A-7300168B25FF");

      // Flags
      static System.Guid FlagsPropertyId = new System.Guid("E39D94F7-5256-4F1F-B7D5-0D385EFCFF45");

      // MaxCount
      static System.Guid MaxCountPropertyId = new System.Guid("0E83C2EA-55C8-4BB1-AEB0-285E07C730F0");

      // CurrentProjectId
      static System.Guid CurrentProjectIdPropertyId = new System.Guid("EDD5CF2C-DE1E-461E-A106-8304736089A7");


      /// <summary>
      /// Every scalar property is registered by XML element name. FavoriteActivityList alone uses
      /// AddModelItemPropertySerializer, with no element name and with isPermanent set.
      /// </summary>
      public DayViewSidePaneTabDescriptorXmlSerializer(IModelItemType modelItemType)
         : base(modelItemType)
      {
         this.AddXmlModelPropertySerializer(IdPropertyId, "Id");
         this.AddXmlModelPropertySerializer(TitlePropertyId, "Title");
         bool isPermanent = true;
         this.AddModelItemPropertySerializer(FavoriteActivityListPropertyId, typeof(FavoriteActivityListXmlSerializer), isPermanent);
         // FavoriteActivityListXmlSerializer.GetFileFullName combines this value with the folder.
         // While it is null, that serializer's PreprocessCommit picks a free TipFavorites file
         // name and stores it here.
         this.AddXmlModelPropertySerializer(FileNamePropertyId, "FileName");
         this.AddXmlModelPropertySerializer(VisiblePropertyId, "Visible");
         this.AddXmlModelPropertySerializer(ExpandedPropertyId, "Expanded");
         this.AddXmlModelPropertySerializer(FlagsPropertyId, "Flags");
         this.AddXmlModelPropertySerializer(MaxCountPropertyId, "MaxCount");
         this.AddXmlModelPropertySerializer(CurrentProjectIdPropertyId, "CurrentProjectId");
      }
   }
}
