using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps one exception of an hourly rate: a rate that applies to a day-of-week and time window,
	/// optionally limited to a work type, activity flag or public holidays.
	/// </summary>
	public class HourlyRateExceptionXmlSerializer : XmlModelItemSerializer
	{
		public HourlyRateExceptionXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id");
			AddXmlModelPropertySerializer("C775EEE2-FB84-42A8-8E93-82E7A8DCA147", "Rate");
			AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment");

			Type propertySerializerType = typeof(XmlModelEnumValuePropertySerializer);
			// Days of week are written as enum values, not as numbers.
			AddXmlModelPropertySerializer("30416D85-921E-48EF-9872-1CF189A9BD56", "StartDayOfWeek", propertySerializerType);
			AddXmlModelPropertySerializer("85257D3C-4A53-4BE1-A707-E8BDAB756933", "EndDayOfWeek", propertySerializerType);
			// Times use the Time data type, so only the time of day is stored, not a full date.
			AddXmlModelPropertySerializer("D8AC7FAF-5456-4F6F-A9A7-B2697939440B", "StartTime", null, false, DataType.Time);
			AddXmlModelPropertySerializer("70649F2D-3685-4439-A50F-636805D5E1FF", "EndTime", null, false, DataType.Time);
			AddXmlModelPropertySerializer("66D5912A-AEA7-49CC-A407-876CAD4038C3", "WorkTypeId");
			AddXmlModelPropertySerializer("CB25B05B-97A5-40E1-833B-16D45B78A596", "ActivityFlag");
			AddXmlModelPropertySerializer("F5F63ED1-0C88-4D5F-BCFA-5EDB087BBB96", "IsPublicHoliday");
			AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate");
			AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC");
		}
	}
}
