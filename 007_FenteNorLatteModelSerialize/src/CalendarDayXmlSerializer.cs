using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps one calendar day: the day of year as an attribute, and every other field as a child
	/// node.
	/// </summary>
	public class CalendarDayXmlSerializer
		:
		XmlModelItemSerializer
	{
		public CalendarDayXmlSerializer(IModelItemType modelItemType)
			:
			base(modelItemType)
		{
			// FILL ATTRIBUTE PROPERTIES:

			Type xmlSimpleAttributeValuePropertySerializerType =
						typeof(XmlSimpleAttributeValuePropertySerializer);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayDayOfYearPropertyId,
				XmlNames.attributeDayOfYear,
				xmlSimpleAttributeValuePropertySerializerType,
				false,
				DataType.None);


			// FILL CHILD NODES:
			DataType dateJustLocalDataType = DataType.DateTime;

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayDatePropertyId,
				XmlNames.nodeDate,
				null,
				false,
				dateJustLocalDataType);

			Type xmlEnumValuePropertySerializerType =
				typeof(XmlModelEnumValuePropertySerializer);

			// Day type and the two time units are written through the enum serializer. Holiday
			// name and description go through the localized string serializer.
			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayTypePropertyId,
				XmlNames.nodeType,
				xmlEnumValuePropertySerializerType,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayLeaveTypeIdPropertyId,
				XmlNames.nodeLeaveTypeId,
				null,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayLeaveCommentPropertyId,
				XmlNames.nodeLeaveComment,
				null,
				false,
				DataType.None);

			Type xmlLocalizedStringPropertySerializerType =
						typeof(XmlLocalizedStringPropertySerializer);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayPublicHolidayNamePropertyId,
				XmlNames.nodePublicHolidayName,
				xmlLocalizedStringPropertySerializerType,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayPublicHolidayDescriptionPropertyId,
				XmlNames.nodePublicHolidayDescription,
				xmlLocalizedStringPropertySerializerType,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayFlagPropertyId,
				XmlNames.nodeFlag,
				null,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayAnnualLeaveYearPropertyId,
				XmlNames.nodeAnnualLeaveYear,
				null,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayCommentPropertyId,
				XmlNames.nodeComment,
				null,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayPublicHolidayTimeUnitPropertyId,
				XmlNames.nodePublicHolidayTimeUnit,
				xmlEnumValuePropertySerializerType,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayPublicHolidayTimePropertyId,
				XmlNames.nodePublicHolidayTime,
				null,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayLeaveTimeUnitPropertyId,
				XmlNames.nodeLeaveTimeUnit,
				xmlEnumValuePropertySerializerType,
				false,
				DataType.None);

			this.AddXmlModelPropertySerializer(
				SDLatteStub.CalendarDayLeaveTimePropertyId,
				XmlNames.nodeLeaveTime,
				null,
				false,
				DataType.None);
			
		}
	}
}
