/*
 * Registers, in its constructor, one XML element per property that every category shares. The
 * property ids come from the constants classes. The element names are written as literals and
 * match the Id, Name, Visible, Comment, CreationDate and ModificationDateUTC constants of
 * XmlNames.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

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
			AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id");
			// Names use a localized-string serializer type; the other properties pass no
			// serializer type.
			AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name",
				typeof(XmlLocalizedStringPropertySerializer));
			AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, true);
			AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment");
			AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate");
			AddXmlModelPropertySerializer(CategoryConstants.IdUseCount, "UseCount");
			AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC");
		}
	}
}
