/*
 * Model type for LatteModelWinXml. The shared flag picks SharedLatteModelXmlSerializer; otherwise
 * LatteModelXmlSerializer saves and loads the model.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model
{
	public class LatteModelWinXmlType : LatteModelType
	{
		public LatteModelWinXmlType(IModelProperty parentProperty, IModelItemType itemType, bool shared)
			: base(parentProperty, itemType)
		{
			this.NativeType = typeof(LatteModelWinXml);

			if (shared)
				this.ItemSerializer = new Serialize.SharedLatteModelXmlSerializer(this);
			else
				this.ItemSerializer = new Serialize.LatteModelXmlSerializer(this);
		}
	}
}
