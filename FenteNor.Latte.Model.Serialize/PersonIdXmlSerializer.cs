using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps a person reference holding only its Id.
	/// </summary>
	public class PersonIdXmlSerializer : XmlModelItemSerializer
	{
		public PersonIdXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id");
		}
	}
}
