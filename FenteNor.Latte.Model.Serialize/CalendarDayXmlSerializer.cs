/*
 * Maps a calendar day item to XML. The day of the year goes into an attribute, and each other
 * registered property goes into a child node of its own. The constructor does all the work: it
 * registers one property serializer per property, in order, and passes false as the fourth
 * argument each time.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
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

			// DayOfYear is the only attribute and uses the simple attribute serializer.
			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdDayOfYear,
				XmlNames.attributeDayOfYear,
				xmlSimpleAttributeValuePropertySerializerType,
				false,
				DataType.Unspecified);


			// FILL CHILD NODES:
			DataType dateJustLocalDataType = DataType.DateTime;

			// A null serializer type is passed here, as for the other plain values. This is the
			// only property given DataType.DateTime; every other one uses DataType.Unspecified.
			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdDate,
				XmlNames.nodeDate,
				null,
				false,
				dateJustLocalDataType);

			Type xmlEnumValuePropertySerializerType =
				typeof(XmlModelEnumValuePropertySerializer);

			// The day kind, the holiday duration unit and the leave duration unit are written
			// through the enum value serializer.
			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdDayKindInternal,
				XmlNames.nodeType,
				xmlEnumValuePropertySerializerType,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdLeaveTypeId,
				XmlNames.nodeLeaveTypeId,
				null,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdLeaveComment,
				XmlNames.nodeLeaveComment,
				null,
				false,
				DataType.Unspecified);

			Type xmlLocalizedStringPropertySerializerType =
						typeof(XmlLocalizedStringPropertySerializer);

			// Holiday names and descriptions use the localized string serializer, each under its
			// own node.
			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdHolidayNames,
				XmlNames.nodePublicHolidayName,
				xmlLocalizedStringPropertySerializerType,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdHolidayDescriptions,
				XmlNames.nodePublicHolidayDescription,
				xmlLocalizedStringPropertySerializerType,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdFlags,
				XmlNames.nodeFlag,
				null,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdAnnualLeaveYear,
				XmlNames.nodeAnnualLeaveYear,
				null,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdComment,
				XmlNames.nodeComment,
				null,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdHolidayDurationUnit,
				XmlNames.nodePublicHolidayTimeUnit,
				xmlEnumValuePropertySerializerType,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdHolidayDuration,
				XmlNames.nodePublicHolidayTime,
				null,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdLeaveDayDurationUnit,
				XmlNames.nodeLeaveTimeUnit,
				xmlEnumValuePropertySerializerType,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CalendarDayConstants.IdLeaveDayDuration,
				XmlNames.nodeLeaveTime,
				null,
				false,
				DataType.Unspecified);
			
		}
	}
}
