using System;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps a work type. Image, solo and chargeable settings are optional, so files without them
	/// still load.
	/// </summary>
	public class WorkTypeXmlSerializer : XmlModelItemSerializer
	{
		public WorkTypeXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id");

			Type propertySerializerType = typeof(XmlLocalizedStringPropertySerializer);
			AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name",
				propertySerializerType);

			AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, true);
			AddXmlModelPropertySerializer("30035440-3EE0-4473-A2E8-F6D10C782120", "SoloEffort", null, true);
			AddXmlModelPropertySerializer("F058B000-F241-4465-A124-EDCAD9205853", "Chargeable", null, true);
			AddXmlModelPropertySerializer("CD514797-6659-4A27-8E4C-CF778B158BC3", "NormalImageId", null, true);
			AddXmlModelPropertySerializer("2AB8D7A7-4AA4-47BB-8E60-98B0A0A1B0ED", "FocusImageId", null, true);

			// The image type is written as an enum value.
			propertySerializerType = typeof(XmlModelEnumValuePropertySerializer);
			AddXmlModelPropertySerializer("85930470-22AB-414D-8FC7-C1CE8AEDD26C", "ImageType",
				propertySerializerType, true);

			AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate");
			AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment");
			AddXmlModelPropertySerializer("F1ACC43E-121D-4C19-8880-78738ACD4667", "UseCount");
			AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC");
		}
	}
}
