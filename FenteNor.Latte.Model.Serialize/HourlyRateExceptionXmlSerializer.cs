/*
 * Maps each property of an hourly-rate exception to an XML element name. HourlyRateXmlSerializer
 * uses it for every entry of its HourlyRateExceptions list. The two days of the week use the
 * enum-value serializer, and the two times use the Time data type. All other properties use the
 * default serializer.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class HourlyRateExceptionXmlSerializer : XmlModelItemSerializer
	{
		public HourlyRateExceptionXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id");
			AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdRate, "Rate");
			AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment");

			Type propertySerializerType = typeof(XmlModelEnumValuePropertySerializer);
			AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdStartDayOfWeek, "StartDayOfWeek", propertySerializerType);
			AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdEndDayOfWeek, "EndDayOfWeek", propertySerializerType);
			// A null serializer type means the default one; false makes the element required, and
			// DataType.Time sets how the value is read and written.
			AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdStartTime, "StartTime", null, false, DataType.Time);
			AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdEndTime, "EndTime", null, false, DataType.Time);
			AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdWorkTypeId, "WorkTypeId");
			// The element name is the singular "ActivityFlag". The string, not the constant, is
			// what appears in the file, so changing it would stop existing files from matching.
			AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdActivityFlags, "ActivityFlag");
			AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdIsPublicHoliday, "IsPublicHoliday");
			AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate");
			AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC");
		}
	}
}
