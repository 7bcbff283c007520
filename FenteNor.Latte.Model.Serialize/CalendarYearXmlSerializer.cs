/*
 * Maps a calendar-year model item to an XML file named TipCal.xml, stored in a subfolder named
 * after the owning property's Id. The constructor registers the year and tipVersion attributes and
 * a Days list of Day elements handled by CalendarDayXmlSerializer. PreloadIdentifier fills the
 * year from that same Id before loading. GetFileFullName and Delete build the same subfolder path,
 * so one creates the folder and the other can remove it once it is empty.
 */
using System;
using System.IO;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
	public class CalendarYearXmlSerializer : XmlFileModelItemSerializer
	{
		public CalendarYearXmlSerializer (IModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer(CalendarYear.yearPropertyType.Id, "year", typeof (XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			AddXmlModelPropertySerializer (CalendarYear.tipVersionPropertyType.Id, "tipVersion", typeof (XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			AddXmlModelItemListMapPropertySerializer(CalendarYear.daysPropertyType.Id, "Days", "Day", typeof (FenteNor.Latte.Model.ICalendarDay), typeof (FenteNor.Latte.Model.Serialize.CalendarDayXmlSerializer), true, false);
		}

		/// <summary>
		/// The year is taken from the parent property's Id, which is also the subfolder name, so
		/// the value and the folder always match; Loaded is set so the property counts as loaded.
		/// </summary>
		public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
		{

			IModelPropertyInternal property = item.GetProperty (CalendarYear.yearPropertyType.Id, null, true) as IModelPropertyInternal;
			if (property != null) {
				property.ValueInternal = parentProperty.Id;
				property.Loaded = true;
			}
		}
		/// <summary>
		/// The empty-folder check runs after base.Delete, so it sees the folder as that call leaves
		/// it.
		/// </summary>
		public override void Delete(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			base.Delete (item, parentProperty);

			IModelPropertyTypeInternal propertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
			ILatteModel model = propertyType.Model as ILatteModel;

			if (model.AutoDeleteEmptyParentFolders)
			{
				ICafeDirectoryInfo parentFolderInfo = GetParentPersistenceObject(parentProperty) as ICafeDirectoryInfo;

				// get the user or shared folder full name
				IModelInternal modelInternal = propertyType.Model as IModelInternal;
				IPlatformProvider platformProvider = modelInternal.PlatformProvider;

				// This rebuilds the folder path that GetFileFullName uses: the parent persistence
				// folder plus the parent property's Id.
				string parentDataFolderPath = Path.Combine(parentFolderInfo.FullName, parentProperty.Id);
				ICafeDirectoryInfo parentDataFolderInfo = platformProvider.CreateDirectoryInfo(parentDataFolderPath);

				if (parentDataFolderInfo.IsEmpty)
				{
					// never delete recursively
					parentDataFolderInfo.Delete(false);
				}
			}
		}


		/// <summary>
		/// For example, directory "Data" and Id "X" give "Data/X/TipCal.xml". When createDirectory
		/// is true, a missing folder is created first.
		/// </summary>
		public override string GetFileFullName(IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			string directoryFullName = Path.Combine(directoryInfo.FullName, parentProperty.Id);

			if (createDirectory)
			{
				// create the folder if not existing
				IModelPropertyTypeInternal modelPropertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
				IModelInternal modelInternal = modelPropertyType.Model as IModelInternal;
				IPlatformProvider platform = modelInternal.PlatformProvider;

				// With no platform provider the folder is not created, but the path is still
				// returned.
				if (platform != null)
				{
					ICafeDirectoryInfo directoryPath = platform.CreateDirectoryInfo(directoryFullName);

					if (directoryPath.Exists == false)
					{
						directoryPath.Create();
					}
				}
			}

			return Path.Combine (directoryFullName, ("TipCal.xml"));
		}


		protected override string GetXmlRootNodeName()
		{
			return ("Calendar");
		}
	}
}
