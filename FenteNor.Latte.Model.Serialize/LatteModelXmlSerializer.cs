/*
 * Serializer for the whole Latte model. It registers no XML elements of its own. It only routes
 * each top-level property to its own serializer type: user preferences, category dictionary,
 * activity days, calendar days, the day-view side pane and the draft repository. Each of these
 * decides where its part is stored; for example, calendar days resolve to a folder.
 */
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class LatteModelXmlSerializer : XmlModelItemSerializer
	{
		public LatteModelXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddModelItemPropertySerializer(LatteModelConstants.IdUserPreferences, typeof(Serialize.UserPreferencesXmlSerializer));
			AddModelItemPropertySerializer(LatteModelConstants.IdCategoryDictionary, typeof(Serialize.CategoryDictionaryXmlSerializer));
			
			AddModelItemPropertySerializer(LatteModelConstants.IdActivityDays, typeof(Serialize.ActivityDaysXmlSerializer));
			AddModelItemPropertySerializer(LatteModelConstants.IdCalendarDays, typeof(Serialize.CalendarDaysXmlSerializer));

			AddModelItemPropertySerializer(LatteModelConstants.IdDayViewSidePaneDescriptor, typeof(Serialize.DayViewSidePaneDescriptorXmlSerializer));
			AddModelItemPropertySerializer(LatteModelConstants.IdDraftItemRepository, typeof(Serialize.DraftItemRepositoryXmlSerializer));
		}
	}
}
