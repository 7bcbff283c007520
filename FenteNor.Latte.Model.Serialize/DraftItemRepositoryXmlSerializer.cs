/*
 * Maps the draft item repository to a single XML file named TipDraftItemRepository.xml. The
 * constructor registers the tipVersion and productCode attributes and seven lists, each with its
 * own container element, item element and item serializer. FolderFullName, when set, overrides the
 * directory passed in. The override applies to both the file path and the root folder path, so the
 * file always sits in the reported root folder.
 */
using System;
using System.IO;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Logging;
using FenteNor.Latte.Model;

namespace FenteNor.Latte.Model.Serialize
{
	public class DraftItemRepositoryXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
	{
		/// <summary>
		/// Holds an explicit target folder. Null or empty means the directory passed to each path
		/// method is used instead.
		/// </summary>
		private string folderFullName;

		public string FolderFullName
		{
			get { return folderFullName; }
			set { folderFullName = value; }
		}

		public DraftItemRepositoryXmlSerializer(ModelItemType modelItemType)
			: base(modelItemType)
		{
			AddXmlModelPropertySerializer(DraftItemRepository.tipVersionPropertyType.Id, "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			AddXmlModelPropertySerializer(DraftItemRepository.productCodePropertyType.Id, "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			// RecJob entries are stored as IActivity items and use ActivityXmlSerializer, like
			// other activities.
			AddXmlModelItemListMapPropertySerializer(DraftItemRepository.recJobsPropertyType.Id, "RecJobs", "RecJob", typeof(IActivity), typeof(ActivityXmlSerializer), false, false);
			AddXmlModelItemListMapPropertySerializer(DraftItemRepository.favoriteActivitiesPropertyType.Id, "FavoriteActivities", "FavoriteActivity", typeof(IFavoriteActivity), typeof(FavoriteActivityXmlSerializer), false, false);
			AddXmlModelItemListMapPropertySerializer(DraftItemRepository.workTypesPropertyType.Id, "WorkTypes", "WorkType", typeof(IWorkType), typeof(WorkTypeXmlSerializer), false, false);
			AddXmlModelItemListMapPropertySerializer(DraftItemRepository.projectsPropertyType.Id, "Projects", "Project", typeof(IProject), typeof(ProjectXmlSerializer), false, false);
			AddXmlModelItemListMapPropertySerializer(DraftItemRepository.personsPropertyType.Id, "Persons", "Person", typeof(IPerson), typeof(PersonXmlSerializer), false, false);
			AddXmlModelItemListMapPropertySerializer(DraftItemRepository.hourlyRatesPropertyType.Id, "HourlyRates", "HourlyRate", typeof(IHourlyRate), typeof(HourlyRateXmlSerializer), false, false);
			AddXmlModelItemListMapPropertySerializer(DraftItemRepository.hourlyRateExceptionsPropertyType.Id, "HourlyRateExceptions", "HourlyRateException", typeof(IHourlyRateException), typeof(HourlyRateExceptionXmlSerializer), false, false);
		}

		/// <summary>
		/// For example, with FolderFullName empty and directory "C:\Data", the result is
		/// "C:\Data\TipDraftItemRepository.xml". With FolderFullName "D:\Repo", the result is
		/// "D:\Repo\TipDraftItemRepository.xml".
		/// </summary>
		public override string GetFileFullName(IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			string fileFullName = null;

			if (string.IsNullOrEmpty(FolderFullName))
			{
				fileFullName = Path.Combine(directoryInfo.FullName, "TipDraftItemRepository.xml");
			}
			else
			{
				fileFullName = Path.Combine(FolderFullName, "TipDraftItemRepository.xml");
			}
			return fileFullName;
		}

		/// <summary>
		/// This follows the same choice as GetFileFullName but returns only the folder. The two
		/// methods must stay in step, or the file would be written outside its root folder.
		/// </summary>
		public override string GetRootFolderFullName(IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			string directoryFullName = null;

			if (string.IsNullOrEmpty(FolderFullName))
			{
				directoryFullName = directoryInfo.FullName;
			}
			else
			{
				directoryFullName = FolderFullName;
			}
			return directoryFullName;
		}

		protected override string GetXmlRootNodeName()
		{
			return ("DraftItemRepository");
		}
	}
}
