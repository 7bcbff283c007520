/*
 * Maps a leave type to XML elements. Its names go through the localized-string serializer. Paid
 * and the description are optional, while Id, Visible and the modification date are required.
 */
using System;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class LeaveTypeXmlSerializer : XmlModelItemSerializer
	{
		public LeaveTypeXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id");

			Type propertySerializerType = typeof(XmlLocalizedStringPropertySerializer);
			AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name",
				propertySerializerType);

			AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible");

			bool optional = true;
			AddXmlModelPropertySerializer(LeaveTypeConstants.IdIsPaid, "Paid", null, optional);
			// The comment property is stored under "Description" here, unlike the "Comment"
			// element the other category serializers use.
			AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Description", null, optional);
			AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC");
		}
	}
}
