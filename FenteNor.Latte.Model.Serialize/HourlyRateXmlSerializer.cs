using System;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps an hourly rate together with its list of exceptions.
	/// </summary>
	public class HourlyRateXmlSerializer : XmlModelItemSerializer
	{
		public HourlyRateXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id");

			Type propertySerializerType = typeof(XmlLocalizedStringPropertySerializer);
			AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name",
				propertySerializerType);

			AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, true);
			AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment");
			AddXmlModelPropertySerializer("95705D5F-BD49-4CB2-B2A6-A805E7ED02CB", "Rate");
			AddXmlModelPropertySerializer("07B70DD2-67C1-42F6-98D7-BC0A426076BD", "CurrencySymbol");

			AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate");
			AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC");
			AddXmlModelPropertySerializer("F1ACC43E-121D-4C19-8880-78738ACD4667", "UseCount");

			bool isEnumerable = true;
			bool optional = false;
			// The exception list is not optional, unlike the optional lists elsewhere.
			AddXmlModelItemListMapPropertySerializer("4771ED1F-E53A-4ED6-9BB8-3C67E7AC8044", "HourlyRateExceptions",
				"HourlyRateException", typeof(IHourlyRateException), typeof(HourlyRateExceptionXmlSerializer), isEnumerable, optional);
		}
	}
}
