using System;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps a leave type. Visible is required here, unlike in the other category types.
	/// </summary>
	public class LeaveTypeXmlSerializer : XmlModelItemSerializer
	{
		public LeaveTypeXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id");

			Type propertySerializerType = typeof(XmlLocalizedStringPropertySerializer);
			AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name",
				propertySerializerType);

			AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible");

			bool optional = true;
			// Paid and Description are optional, so older files without them still load.
			AddXmlModelPropertySerializer("FB8D4E02-5A86-47C8-9CBA-7AF0A2A4FD53", "Paid", null, optional);
			AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Description", null, optional);
			AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC");
		}
	}
}
