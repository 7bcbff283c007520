/*
 * Maps one preferences section to XML. It holds its Id as "name" and a list of entries, each
 * handled by UserPreferencesEntryXmlSerializer.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class UserPreferencesSectionXmlSerializer : XmlModelItemSerializer
	{
		public UserPreferencesSectionXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			Type propertySerializerType = typeof(XmlSimpleAttributeValuePropertySerializer);
			// The section Id is written and read as "name" through
			// XmlSimpleAttributeValuePropertySerializer.
			AddXmlModelPropertySerializer(CafeModelConstants.IdId, "name", propertySerializerType);

			bool isEnumerable = true;
			bool optional = true;
			// Entries use a "Section" container with one "Entry" element per
			// IUserPreferencesEntry; optional true lets a section have no entries.
			AddXmlModelItemListMapPropertySerializer(UserPreferencesSectionConstants.IdEntries, "Section",
				"Entry", typeof(IUserPreferencesEntry), typeof(UserPreferencesEntryXmlSerializer), isEnumerable, optional);

		}
	}
}
