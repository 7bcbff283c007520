/*
 * Stores a category dictionary as a single XML file, TipConfiguration.xml, whose root node is
 * TipConfiguration. The version number and product code are root attributes. Seven lists (work
 * types, projects, collaboration types, persons, leave types, hourly rates and weekday
 * descriptors) each sit under a list node with one child node per item, and each item is written
 * by its own serializer. FolderFullName, when set, replaces the passed directory for both the file
 * path and the root folder.
 */
using System;
using System.IO;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class CategoryDictionaryXmlSerializer
		:
		XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
	{
		public CategoryDictionaryXmlSerializer(ModelItemType modelItemType)
			:
			base(modelItemType)
		{
			// FILL ATTRIBUTE PROPERTIES:

			Type xmlSimpleAttributeValuePropertySerializerType =
				typeof(XmlSimpleAttributeValuePropertySerializer);

			this.AddXmlModelPropertySerializer(
				CategoryDictionaryConstants.IdVersionNumber,
				XmlNames.attributeTipVersion,
				xmlSimpleAttributeValuePropertySerializerType,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				CategoryDictionaryConstants.IdProductCodeNumber,
				XmlNames.attributeProductCode,
				xmlSimpleAttributeValuePropertySerializerType,
				false,
				DataType.Unspecified);


			// Every list here passes false for both trailing arguments, whereas
			// DayViewSidePaneDescriptorXmlSerializer passes true for both.
			this.AddXmlModelItemListMapPropertySerializer(
				CategoryDictionaryConstants.IdWorkTypes,
				XmlNames.nodeWorkTypes,
				XmlNames.nodeWorkType,
				typeof(IWorkType),
				typeof(WorkTypeXmlSerializer),
				false,
				false);

			this.AddXmlModelItemListMapPropertySerializer(
				CategoryDictionaryConstants.IdProjects,
				XmlNames.nodeProjects,
				XmlNames.nodeProject,
				typeof(IProject),
				typeof(ProjectXmlSerializer),
				false,
				false);

			this.AddXmlModelItemListMapPropertySerializer(
				CategoryDictionaryConstants.IdCollaborationTypes,
				XmlNames.nodeCollaborationTypes,
				XmlNames.nodeCollaborationType,
				typeof(ICollaborationType),
				typeof(CollaborationTypeXmlSerializer),
				false,
				false);

			this.AddXmlModelItemListMapPropertySerializer(
				CategoryDictionaryConstants.IdPersons,
				XmlNames.nodePersons,
				XmlNames.nodePerson,
				typeof(IPerson),
				typeof(PersonXmlSerializer),
				false,
				false);

			this.AddXmlModelItemListMapPropertySerializer(
				CategoryDictionaryConstants.IdLeaveTypes,
				XmlNames.nodeLeaveTypes,
				XmlNames.nodeLeaveType,
				typeof(ILeaveType),
				typeof(LeaveTypeXmlSerializer),
				false,
				false);

			this.AddXmlModelItemListMapPropertySerializer(
				CategoryDictionaryConstants.IdHourlyRates,
				XmlNames.nodeHourlyRates,
				XmlNames.nodeHourlyRate,
				typeof(IHourlyRate),
				typeof(HourlyRateXmlSerializer),
				false,
				false);

			this.AddXmlModelItemListMapPropertySerializer(
				CategoryDictionaryConstants.IdWeekdayDescriptors,
				XmlNames.nodeDayOfWeekDescriptors,
				XmlNames.nodeDayOfWeekDescriptor,
				typeof(IWeekdayDescriptor),
				typeof(WeekdayDescriptorXmlSerializer),
				false,
				false);

		}


		#region IFolderModelItemSerializerInternal Members

		// ##########################################################
		private string folderFullName;

		/// <summary>
		/// When null or empty, GetFileFullName and GetRootFolderFullName use the directory passed
		/// to them.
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

		/// <summary>
		/// Example: with FolderFullName empty and directoryInfo at C:\Data, the result is
		/// C:\Data\TipConfiguration.xml. In that case directoryInfo must not be null, because its
		/// FullName is read.
		/// </summary>
		public override String GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, Boolean createDirectory)
		{
			String result = null;

			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				result = Path.Combine(
					directoryInfo.FullName,
					"TipConfiguration.xml");
			}
			else
			{
				result = Path.Combine(
					this.FolderFullName,
					"TipConfiguration.xml");
			}

			return result;
		}

		/// <summary>
		/// Picks the same folder as GetFileFullName, without the file name, so the file and the
		/// root folder always point at the same directory.
		/// </summary>
		public override String GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, Boolean createDirectory)
		{
			String result = null;

			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				result = directoryInfo.FullName;
			}
			else
			{
				result = this.FolderFullName;
			}

			return result;
		}

		#endregion

		#region XmlModelItemSerializer Member

		/// <summary>
		/// Names the same element as the file stem returned by GetFileFullName.
		/// </summary>
		protected override string GetXmlRootNodeName()
		{
			return "TipConfiguration";
		}

		#endregion
	}
}
