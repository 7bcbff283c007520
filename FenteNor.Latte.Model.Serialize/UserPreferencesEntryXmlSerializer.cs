/*
 * Maps one preferences entry to an XML element. The entry name goes into a name attribute and the
 * value into the element's inner text, so an entry named A with value 1 is written as name="A"
 * with text 1.
 */
using FenteNor.Cafe.Model.Serialize;

using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model.Serialize
{
   public class UserPreferencesEntryXmlSerializer : XmlModelItemSerializer
   {
      public UserPreferencesEntryXmlSerializer( IModelItemType modelItemType )
         : base( modelItemType )
      {
         var xmlAttributeSerType = typeof( XmlSimpleAttributeValuePropertySerializer );
         this.AddXmlModelPropertySerializer( UserPreferencesEntry.NamePropertyId, "name", xmlAttributeSerType ); //Inverse mapping from XML file
         var xmlValueSerType = typeof( XmlSimpleInnerTextValuePropertySerializer );
         this.AddXmlModelPropertySerializer( UserPreferencesEntry.ValuePropertyId, "", xmlValueSerType ); // Inverse mapping from XML file
      }
   }
}
