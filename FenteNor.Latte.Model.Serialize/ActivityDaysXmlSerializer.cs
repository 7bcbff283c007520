/*
 * Finds where activity days are stored as a directory and reports the dates of the earliest and
 * latest recorded day. LoadPersistenceObject wraps either the base result or a directory at
 * FolderFullName in a PersistenceObject. Create builds an item only when that directory exists,
 * and stores the directory as the item's persistence object. The date lookups read that stored
 * directory and walk a tree of four-digit year folders, then two-digit month folders, then day
 * files, each level sorted by name. DateTime.MinValue stands for "no date found" at every level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class ActivityDaysXmlSerializer
		:
		ModelItemSerializer, IFolderModelItemSerializerInternal, IActivityDaysSerializer
	{
		/// <summary>
		/// Registers a single child serializer, ActivityDayXmlSerializer, for the IdDay property.
		/// </summary>
		public ActivityDaysXmlSerializer(IModelItemType modelItemType)
			:
			base(modelItemType)
		{
			// FILL CHILD PROPERTIES COLLECTION CONTAINER:
			this.AddModelItemPropertySerializer(
				ActivityDaysConstants.IdDay,
				typeof(ActivityDayXmlSerializer),
				false);
		}


		#region IFolderModelItemSerializerInternal Members

		// ##########################################################
		private string folderFullName;

		/// <summary>
		/// When null or empty, LoadPersistenceObject falls back to the base lookup; otherwise this
		/// path names the activity-days directory directly.
		/// </summary>
		public string FolderFullName
		// ##########################################################
		{
			get
			{
				return this.folderFullName;
			}
			set
			{
				this.folderFullName = value;
			}
		}

		#endregion

		/// <summary>
		/// Returns null when no location is found, and Create then returns null as well.
		/// </summary>
		public override PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
		{
			PersistenceObject result = null;

			Object pers = null;

			#region Use the folder path:
			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				PersistenceObject persistenceObject = base.LoadPersistenceObject(parentProperty);

				// Only the outer object of the base result is kept; a fresh PersistenceObject
				// wraps it further down.
				pers = persistenceObject != null ? persistenceObject.OuterPersistenceObject : null;
			}
			else
			{
				IModelPropertyTypeInternal parentPropertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
				IModelInternal model = parentPropertyType.Model as IModelInternal;
				IPlatformProvider platformProvider = model.PlatformProvider;

				// Without a platform provider pers stays null, so the method returns null.
				if (platformProvider != null)
				{
					pers = platformProvider.CreateDirectoryInfo(this.FolderFullName);
				}
			}
			#endregion

			if (pers != null)
			{
				result = new PersistenceObject();

				result.OuterPersistenceObject = pers;
			}

			return result;
		}

		public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
		{
			IModelPropertyInternal idProperty = item.GetProperty(
				CafeModelConstants.IdId,
				null,
				true) as IModelPropertyInternal;

			// The Id comes from the Id of the parent property's type, not from storage, and Loaded
			// is set so the value counts as already loaded.
			idProperty.ValueInternal = (parentProperty.PropertyType as INamedModelObject).Id;
			idProperty.Loaded = true;
		}

		public override IModelItem Create(IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
		{
			IModelItemInternal item = null;

			Object pers = persistenceObject != null ? persistenceObject.OuterPersistenceObject : null;

			ICafeDirectoryInfo directoryInfo = pers as ICafeDirectoryInfo;

			// A missing directory yields null rather than an empty item; the directory info then
			// replaces the persistence object on the item.
			if (directoryInfo != null && directoryInfo.Exists)
			{
				item = base.Create(parentProperty, persistenceObject) as IModelItemInternal;

				item.PersistenceObject = directoryInfo;
			}

			return item;
		}

		/// <summary>
		/// Returns DateTime.MinValue when the model has no platform provider, when the item's
		/// persistence object is not a directory, or when no day file is found; callers must test
		/// for that value.
		/// </summary>
		public DateTime GetDateOfFirstActivityDay(IActivityDays activityDays)
		{
			DateTime result = DateTime.MinValue;

			IModelInternal model = (activityDays.ItemType as IModelItemTypeInternal).Model as IModelInternal;
			IPlatformProvider platformProvider = model.PlatformProvider;

			if (platformProvider != null)
			{
				IModelItemInternal item = activityDays as IModelItemInternal;
				ICafeDirectoryInfo activityDayDirInfo = item.PersistenceObject as ICafeDirectoryInfo;

				if (activityDayDirInfo != null)
				{
					result = this.GetFirstOrLastYearDate(activityDayDirInfo.FullName, platformProvider, true);
				}
			}

			return result;
		}

		/// <summary>
		/// Makes the same checks and returns the same fallback as GetDateOfFirstActivityDay, but
		/// searches from the newest year down.
		/// </summary>
		public DateTime GetDateOfLastActivityDay(IActivityDays activityDays)
		{
			DateTime result = DateTime.MinValue;

			IModelInternal model = (activityDays.ItemType as IModelItemTypeInternal).Model as IModelInternal;
			IPlatformProvider platformProvider = model.PlatformProvider;

			if (platformProvider != null)
			{
				IModelItemInternal item = activityDays as IModelItemInternal;
				ICafeDirectoryInfo activityDayDirInfo = item.PersistenceObject as ICafeDirectoryInfo;

				if (activityDayDirInfo != null)
				{
					result = this.GetFirstOrLastYearDate(activityDayDirInfo.FullName, platformProvider, false);
				}
			}

			return result;
		}

		/// <summary>
		/// Keeps only subfolders whose names are exactly four digits and maps each name to its full
		/// path, so sorting works on names alone; all other folders are ignored.
		/// </summary>
		private DateTime GetFirstOrLastYearDate(String yearsDirectoryFullName, IPlatformProvider platformProvider, Boolean first)
		{
			DateTime result = DateTime.MinValue;

			ICafeDirectoryInfo yearsDirInfo = platformProvider.CreateDirectoryInfo(yearsDirectoryFullName);

			if (yearsDirInfo != null)
			{
				List<String> yearFolderNames = new List<String>();
				Dictionary<String, String> yearFolderName2FullPathMap = new Dictionary<String, String>();

				foreach (String d in yearsDirInfo.DirectoryFullNames)
				{
					String folderName = Path.GetFileName(d);

					Match m = Regex.Match(folderName, @"^\d\d\d\d$");

					if (m.Success)
					{
						yearFolderName2FullPathMap[folderName] = d;

						yearFolderNames.Add(folderName);
					}
				}

				// String order matches numeric order here because every name has four digits, e.g.
				// 2009 before 2015; reversing puts the newest year first.
				yearFolderNames.Sort();

				if (!first)
				{
					yearFolderNames.Reverse();
				}

				// A year whose months hold no day file gives MinValue, so the loop moves on; the
				// first real date ends the search. Example: with an empty 2014 and a filled 2015,
				// a search for the first date returns a day in 2015.
				foreach (String s in yearFolderNames)
				{
					String yearFolderName = yearFolderName2FullPathMap[s];

					result = this.GetFirstOrLastMonthDate(yearFolderName, platformProvider, first);

					if (result != DateTime.MinValue)
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Repeats the year-level pattern one level down: two-digit month folders, sorted by name,
		/// each searched for a day file until one gives a date.
		/// </summary>
		private DateTime GetFirstOrLastMonthDate(String monthsDirectoryFullName, IPlatformProvider platformProvider, Boolean first)
		{
			DateTime result = DateTime.MinValue;

			ICafeDirectoryInfo monthsDirInfo = platformProvider.CreateDirectoryInfo(monthsDirectoryFullName);

			if (monthsDirInfo != null)
			{
				List<String> monthFolderNames = new List<String>();
				Dictionary<String, String> monthFolderName2FullPathMap = new Dictionary<String, String>();

				foreach (String d in monthsDirInfo.DirectoryFullNames)
				{
					String folderName = Path.GetFileName(d);

					Match m = Regex.Match(folderName, @"^\d\d$");

					if (m.Success)
					{
						monthFolderName2FullPathMap[folderName] = d;

						monthFolderNames.Add(folderName);
					}
				}

				monthFolderNames.Sort();

				if (!first)
				{
					monthFolderNames.Reverse();
				}

				foreach (String s in monthFolderNames)
				{
					String monthFolderName = monthFolderName2FullPathMap[s];

					result = this.GetFirstOrLastDayDate(monthFolderName, platformProvider, first);

					if (result != DateTime.MinValue)
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Reads files rather than folders, keeps names matching two digits followed by .xml, and
		/// returns the date of the first or last one in name order. A folder with no such file
		/// gives MinValue.
		/// </summary>
		private DateTime GetFirstOrLastDayDate(String daysDirectoryFullName, IPlatformProvider platformProvider, Boolean first)
		{
			DateTime result = DateTime.MinValue;

			ICafeDirectoryInfo daysDirInfo = platformProvider.CreateDirectoryInfo(daysDirectoryFullName);

			if (daysDirInfo != null)
			{
				List<String> dayFileNames = new List<String>();
				Dictionary<String, String> dayFileName2FullPathMap = new Dictionary<String, String>();

				foreach (String d in daysDirInfo.FileFullNames)
				{
					String fileName = Path.GetFileName(d);

					Match m = Regex.Match(fileName, @"^\d\d.xml$");

					if (m.Success)
					{
						dayFileName2FullPathMap[fileName] = d;

						dayFileNames.Add(fileName);
					}
				}

				dayFileNames.Sort();

				if (!first)
				{
					dayFileNames.Reverse();
				}

				// Only one entry is ever used, because the loop always ends after the first file
				// in sorted order.
				foreach (String s in dayFileNames)
				{
					String dayFileFullName = dayFileName2FullPathMap[s];

					// The date comes from the last three path parts, split on the separators. For
					// example, ...\2015\03\07.xml gives 7 March 2015. An invalid combination such
					// as 31 in month 02 makes the DateTime constructor throw.
					String[] folderNamesArray = dayFileFullName.Split(new char[] { '\\', '/' });

					Int32 len = folderNamesArray.Length;

					Int32 day = Convert.ToInt32(folderNamesArray[len - 1].Substring(0, 2));
					Int32 month = Convert.ToInt32(folderNamesArray[len - 2]);
					Int32 year = Convert.ToInt32(folderNamesArray[len - 3]);

					result = new DateTime(year, month, day);

					break;
				}
			}

			return result;
		}


	}
}
