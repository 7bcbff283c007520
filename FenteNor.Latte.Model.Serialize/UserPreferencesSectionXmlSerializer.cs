using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps one preferences section to XML: its name as a simple attribute plus an optional list of
	/// Entry elements.
	/// </summary>
	public class UserPreferencesSectionXmlSerializer : XmlModelItemSerializer
	{
		public UserPreferencesSectionXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			Type propertySerializerType = typeof(XmlSimpleAttributeValuePropertySerializer);
			AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "name", propertySerializerType);

			bool isEnumerable = true;
			bool optional = true;
			// Optional, so a section written with no entries still loads.
			AddXmlModelItemListMapPropertySerializer("0AAC6999-A4B9-4469-B660-B6544439276C", "Section",
				"Entry", typeof(IUserPreferencesEntry), typeof(UserPreferencesEntryXmlSerializer), isEnumerable, optional);

		}
	}
}
