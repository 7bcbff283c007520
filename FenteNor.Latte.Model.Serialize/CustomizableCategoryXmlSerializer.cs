using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Serializes what every category has: id, names, visibility, comment, dates and use count.
	/// </summary>
	public class CustomizableCategoryXmlSerializer : XmlModelItemSerializer
	{
		public CustomizableCategoryXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id");
			AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name",
				typeof(XmlLocalizedStringPropertySerializer));
			AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, true);
			AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment");
			AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate");
			AddXmlModelPropertySerializer("F1ACC43E-121D-4C19-8880-78738ACD4667", "UseCount");
			AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC");
		}
	}
}
