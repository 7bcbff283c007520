/*
 * Maps a weekday descriptor to XML inside its parent's document. It stores dayOfWeek as an enum
 * attribute and registers three planned-time properties.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Logging;

namespace FenteNor.Latte.Model.Serialize
{
	public class WeekdayDescriptorXmlSerializer : XmlModelItemSerializer
	{
		public WeekdayDescriptorXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer (WeekdayDescriptor.dayOfWeekPropertyType.Id, "dayOfWeek", typeof (XmlSimpleAttributeValuePropertySerializer), false, DataType.Enum);
			// These three entries are registered with no XML name and no serializer type, unlike
			// dayOfWeek.
			AddXmlModelPropertySerializer (WeekdayDescriptor.PlannedWorkingMinutesPropertyType.Id, null, null, true, DataType.Unspecified);
			AddXmlModelPropertySerializer (WeekdayDescriptor.PlannedBreakStartTimePropertyType.Id, null, null, true, DataType.Unspecified);
			AddXmlModelPropertySerializer (WeekdayDescriptor.PlannedBreakEndTimePropertyType.Id, null, null, true, DataType.Unspecified);

		}

	}
}
