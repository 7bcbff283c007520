/*
 * Maps an hourly rate to XML elements. Names go through the localized-string serializer, and
 * Visible is optional. The rate's exceptions are nested as a list handled by
 * HourlyRateExceptionXmlSerializer.
 */
using System;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class HourlyRateXmlSerializer : XmlModelItemSerializer
	{
		public HourlyRateXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id");

			Type propertySerializerType = typeof(XmlLocalizedStringPropertySerializer);
			AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name",
				propertySerializerType);

			// The fourth argument true makes "Visible" optional, so a rate written without it can
			// still be read.
			AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, true);
			AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment");
			AddXmlModelPropertySerializer(HourlyRateConstants.IdRate, "Rate");
			AddXmlModelPropertySerializer(HourlyRateConstants.IdCurrencySymbol, "CurrencySymbol");

			AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate");
			AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC");
			AddXmlModelPropertySerializer(CategoryConstants.IdUseCount, "UseCount");

			bool isEnumerable = true;
			bool optional = false;
			// Exceptions are written in a "HourlyRateExceptions" container, with one
			// "HourlyRateException" element per IHourlyRateException. Each element is serialized
			// by HourlyRateExceptionXmlSerializer. Because optional is false, the container is
			// required.
			AddXmlModelItemListMapPropertySerializer(HourlyRateConstants.IdHourlyRateExceptions, "HourlyRateExceptions",
				"HourlyRateException", typeof(IHourlyRateException), typeof(HourlyRateExceptionXmlSerializer), isEnumerable, optional);
		}
	}
}
