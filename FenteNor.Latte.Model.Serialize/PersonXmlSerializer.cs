/*
 * Maps a person to XML elements: Id, first and last name, visibility, creation date, comment, use
 * count and modification date, each bound to a property id from the static fields.
 * SharedPersonXmlSerializer derives from this class and adds the exchange of visibility and use
 * count with the user category dictionary.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
   /// <summary>
   /// Serializer for activity categories in Xml format
   /// </summary>
   public class PersonXmlSerializer : XmlModelItemSerializer
   {
      // Id
      static readonly Guid idPropertyId = new Guid("C9E7033A-C611-4213-B6E0-3E1B7329C92B");

      // FirstName
      static readonly Guid firstNamePropertyId = new Guid("01B14707-CEE0-4F87-A742-2562F15F086C");

      // LastName
      static readonly Guid lastNamePropertyId = new Guid("38EDCA33-A972-462E-94C1-023E1C8099AD");

      // Visible
      static readonly Guid visiblePropertyId = new Guid("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10");

      // CreationDate
      static readonly Guid creationDatePropertyId = new Guid("9557F463-DA4E-4F0D-A500-B2C8BAE7F198");

      // Comment
      static readonly Guid commentPropertyId = new Guid("727DAE72-7376-4F28-B248-58B88AA76F4B");

      // UseCount
      static readonly Guid useCountPropertyId = new Guid("F1ACC43E-121D-4C19-8880-78738ACD4667");

      // ModificationDateUTC
      static readonly Guid modificationDateUTCPropertyId = new Guid("2458F5A4-74CA-4767-A97B-001E8188AC37");

      public PersonXmlSerializer(IModelItemType modelItemType)
         : base(modelItemType)
      {
         this.AddXmlModelPropertySerializer(idPropertyId, "Id");
         bool isPermanent = true;
         // FirstName, LastName and Visible pass null as the serializer type and set isPermanent.
         // The other properties use the short overload without either argument.
         this.AddXmlModelPropertySerializer(firstNamePropertyId, "FirstName", null, isPermanent);
         bool isPermanent2 = true;
         this.AddXmlModelPropertySerializer(lastNamePropertyId, "LastName", null, isPermanent2);
         bool isPermanent3 = true;
         this.AddXmlModelPropertySerializer(visiblePropertyId, "Visible", null, isPermanent3);
         this.AddXmlModelPropertySerializer(creationDatePropertyId, "CreationDate");
         this.AddXmlModelPropertySerializer(commentPropertyId, "Comment");
         this.AddXmlModelPropertySerializer(useCountPropertyId, "UseCount");
         this.AddXmlModelPropertySerializer(modificationDateUTCPropertyId, "ModificationDateUTC"); // only written to file if value specified in code, not Legacy
      }
   }
}
