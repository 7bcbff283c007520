/*
 * Reads and writes a person id as a single required "Id" element.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class PersonIdXmlSerializer : XmlModelItemSerializer
	{
		public PersonIdXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id");
		}
	}
}
