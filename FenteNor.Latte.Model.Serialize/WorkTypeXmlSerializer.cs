/*
 * Maps a work type to XML elements. Its names use the localized-string serializer and its image
 * type uses the enum-value serializer. SharedWorkTypeXmlSerializer builds on this mapping.
 */
using System;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class WorkTypeXmlSerializer : XmlModelItemSerializer
	{
		public WorkTypeXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id");

			Type propertySerializerType = typeof(XmlLocalizedStringPropertySerializer);
			AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name",
				propertySerializerType);

			// Visible, SoloEffort, Chargeable and both image ids are optional, so older files
			// without them can still be read.
			AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, true);
			AddXmlModelPropertySerializer(WorkTypeConstants.IdIsSoloEffortHint, "SoloEffort", null, true);
			AddXmlModelPropertySerializer(WorkTypeConstants.IdIsChargeable, "Chargeable", null, true);
			AddXmlModelPropertySerializer(WorkTypeConstants.IdNormalImageId, "NormalImageId", null, true);
			AddXmlModelPropertySerializer(WorkTypeConstants.IdFocusImageId, "FocusImageId", null, true);

			// The serializer-type variable is reused here, so ImageType goes through the
			// enum-value serializer and is also optional.
			propertySerializerType = typeof(XmlModelEnumValuePropertySerializer);
			AddXmlModelPropertySerializer(WorkTypeConstants.IdImageSourceType, "ImageType",
				propertySerializerType, true);

			// CreationDate, Comment, UseCount and ModificationDateUTC use the default serializer
			// and are required.
			AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate");
			AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment");
			AddXmlModelPropertySerializer(CategoryConstants.IdUseCount, "UseCount");
			AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC");
		}
	}
}
