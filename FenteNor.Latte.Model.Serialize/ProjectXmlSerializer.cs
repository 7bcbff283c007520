/*
 * Maps a project to XML elements, with its names stored through the localized-string serializer.
 * Visible, the parent id and the hourly-rate id are optional. All other elements are required.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class ProjectXmlSerializer : XmlModelItemSerializer
	{
		public ProjectXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id");

			Type propertySerializerType = typeof(XmlLocalizedStringPropertySerializer);
			AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name",
				propertySerializerType);

			// Passing true as the fourth argument marks "Visible" optional.
			AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, true);
			AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment");
			AddXmlModelPropertySerializer(ProjectConstants.IdCostCenter, "CostCenter");
			AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate");
			AddXmlModelPropertySerializer(CategoryConstants.IdUseCount, "UseCount");
			AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC");
			// ParentId and HourlyRateId are optional, so a project may be written without either.
			AddXmlModelPropertySerializer(CategoryConstants.IdParentCategoryId, "ParentId", null, true);
			AddXmlModelPropertySerializer(ProjectConstants.IdHourlyRateId, "HourlyRateId", null, true);
		}
	}
}
