/*
 * Stores the day view side pane descriptor as TipDayViewPanes.xml with the root node
 * PaneDescriptors. It chooses its folder the same way CategoryDictionaryXmlSerializer does:
 * FolderFullName if set, otherwise the given directory. The version and product code are root
 * attributes. The UTC modification date is bound to the file's LastWriteTimeUtc, and tab
 * descriptors form a list of PaneDescriptor nodes.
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
	public class DayViewSidePaneDescriptorXmlSerializer
		:
		XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
	{
		public DayViewSidePaneDescriptorXmlSerializer(IModelItemType modelItemType)
			:
			base(modelItemType)
		{
			// FILL ATTRIBUTE PROPERTIES:

			Type xmlSimpleAttributeValuePropertySerializerType =
				typeof(XmlSimpleAttributeValuePropertySerializer);

			this.AddXmlModelPropertySerializer(
				DayViewSidePaneDescriptorConstants.IdVersionNumber,
				XmlNames.attributeTipVersion,
				xmlSimpleAttributeValuePropertySerializerType,
				false,
				DataType.Unspecified);

			this.AddXmlModelPropertySerializer(
				DayViewSidePaneDescriptorConstants.IdProductCodeNumber,
				XmlNames.attributeProductCode,
				xmlSimpleAttributeValuePropertySerializerType,
				false,
				DataType.Unspecified);

			Boolean allowPersist = true;

			// FILL MODEL ITEM PROPERTIES:

			Type filePropertySerializerType = typeof(FilePropertySerializer);

			// The modification date goes through FilePropertySerializer and is bound by name to
			// LastWriteTimeUtc, not to an XML node or attribute.
			this.AddModelPropertySerializer(
				DayViewSidePaneDescriptorConstants.IdModificationDateUtc,
				"LastWriteTimeUtc",
				filePropertySerializerType,
				allowPersist);


			// FILL CHILD NODES:
			Boolean persistChildPropertyModelItem = true;

			Boolean allowModelItemReferenceId = true;

			// Both trailing arguments are true here, unlike the category dictionary lists. Each
			// child is a PaneDescriptor node written by the tab descriptor serializer.
			this.AddXmlModelItemListMapPropertySerializer(
				DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors,
				"PaneDescriptors",
				"PaneDescriptor",
				typeof(IDayViewSidePaneTabDescriptor),
				typeof(DayViewSidePaneTabDescriptorXmlSerializer), 
				persistChildPropertyModelItem,
				allowModelItemReferenceId);
		}


		#region IFolderModelItemSerializerInternal Members

		// ##########################################################
		private string folderFullName;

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
		/// With FolderFullName empty, directoryInfo must not be null, because its FullName is read.
		/// </summary>
		public override String GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, Boolean createDirectory)
		{
			String result = null;

			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				result = Path.Combine(
						directoryInfo.FullName,
						"TipDayViewPanes.xml");
			}
			else
			{
				result = Path.Combine(
						this.FolderFullName,
						"TipDayViewPanes.xml");
			}

			return result;
		}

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
		/// Uses the same name as the list node for tab descriptors.
		/// </summary>
		protected override string GetXmlRootNodeName()
		{
			return "PaneDescriptors";
		}

		#endregion
	}
}
