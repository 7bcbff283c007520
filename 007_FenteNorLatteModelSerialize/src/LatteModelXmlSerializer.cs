using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Serializer of the whole private model: preferences, categories, activity and calendar days,
	/// side pane layout and drafts, each under its own property id.
	/// </summary>
	public class LatteModelXmlSerializer : XmlModelItemSerializer
	{
		public LatteModelXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddModelItemPropertySerializer("1571F536-08ED-4536-9DD2-78097500C849", typeof(Serialize.UserPreferencesXmlSerializer));
			AddModelItemPropertySerializer("EB1F7C27-D3BE-4476-AB84-014AC87459B7", typeof(Serialize.CategoryDictionaryXmlSerializer));
			
			AddModelItemPropertySerializer("87767E57-C5DD-4809-B86B-036488713195", typeof(Serialize.ActivityDaysXmlSerializer));
			AddModelItemPropertySerializer("9010E4A5-0073-427E-B1F3-69D3CF8D4AC9", typeof(Serialize.CalendarDaysXmlSerializer));

			AddModelItemPropertySerializer("68D7D7A9-E846-4BF0-81A8-37582CA9EEEB", typeof(Serialize.DayViewSidePaneDescriptorXmlSerializer));
			AddModelItemPropertySerializer("C8FF8C22-CBAC-4A1C-9A31-AF59A940E288", typeof(Serialize.DraftItemRepositoryXmlSerializer));
		}
	}
}
