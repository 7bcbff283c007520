/*
 * Describes the DayView side pane. An IDayViewSidePaneDescriptor holds a list of tab descriptors
 * made with CreateSidePaneTabDescriptor. Each IDayViewSidePaneTabDescriptor selects its content by
 * Kind, may own an IFavoriteActivityList, and carries display options such as visibility, icon
 * mode, tray menu placement and a maximum count.
 */
using System;

using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// The <b>IDayViewSidePaneDescriptor</b> interface provides
	/// the properties and methods required to access an item that identifies the
	/// side pane(s) that are displayed in the DayView screen.
	/// </summary>
    public interface IDayViewSidePaneDescriptor : IModelItem
    {
    	// IDayViewSidePaneDescriptor

		IListMapModelItem<IDayViewSidePaneTabDescriptor> SidePaneTabDescriptors	{ get; }
		IDayViewSidePaneTabDescriptor CreateSidePaneTabDescriptor();

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }
		DateTime ModificationDateUtc { get; }
    }

	/// <summary>
	/// The <b>IDayViewSidePaneTabDescriptor</b> interface provides
	/// the properties and methods required to manage an item that identifies a side pane
	/// displayed in the DayView screen along with its tab button.
	/// </summary>
    public interface IDayViewSidePaneTabDescriptor : IModelItem
    {
    	// IDayViewSidePaneTabDescriptor

        string Title { get; set; }

        IFavoriteActivityList FavoriteActivityList { get; set; }
        IFavoriteActivityList CreateFavoriteActivityList();

        DayViewSidePaneTabDescriptorKind Kind { get; set; }

        bool IsVisible { get; set; }
        bool IsExpanded { get; set; }

        bool EnableCurrentProject { get; set; }

        /// <summary>
        /// The current project is exposed both as an Id string and as an IProject, plus a read-only
        /// display text. This is the same Id, object and text triple that IActivity uses for its
        /// project.
        /// </summary>
        string CurrentProjectId { get; set; }

        IProject CurrentProject { get; set; }

        string CurrentProjectDisplayText { get; }

        bool AddCurrentProjectToTitle { get; set; }

        SidePaneTabDescriptorIconMode IconMode { get; set; }

        bool ShowInTrayMenu { get; set; }

        bool ShowAsTraySubMenu { get; set; }

        Int32 MaxCount { get; set; }
    }
}
