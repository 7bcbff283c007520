using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps a project to XML. Name is localized; the properties passed true are optional, so older
	/// files lacking them still load.
	/// </summary>
	public class ProjectXmlSerializer : XmlModelItemSerializer
	{
		public ProjectXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			// The same property ids recur across the item serializers, so one id always names the
			// same concept.
			AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id");

			Type propertySerializerType = typeof(XmlLocalizedStringPropertySerializer);
			AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name",
				propertySerializerType);

			AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, true);
			AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment");
			AddXmlModelPropertySerializer("77EA803F-73F4-473A-8B00-20E39B4D1F72", "CostCenter");
			AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate");
			AddXmlModelPropertySerializer("F1ACC43E-121D-4C19-8880-78738ACD4667", "UseCount");
			AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC");
			// ParentId and HourlyRateId are optional; a project may have no parent and no rate.
			AddXmlModelPropertySerializer("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295", "ParentId", null, true);
			AddXmlModelPropertySerializer("CCC78BAF-238A-4EF7-A919-D2F79DF02A4F", "HourlyRateId", null, true);
		}
	}
}
