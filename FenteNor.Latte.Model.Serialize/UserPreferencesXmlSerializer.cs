/*
 * Stores user preferences in their own XML file with root "Sections". That root holds a version
 * number, a product code and a list of sections, each handled by
 * UserPreferencesSectionXmlSerializer. The file path is FileFullName when set. Otherwise it is
 * TipPreferences.xml in the given directory.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using System;
using FenteNor.Cafe.Platform;
using System.IO;
using FenteNor.Latte.Model.Constants;
namespace FenteNor.Latte.Model.Serialize
{
	public class UserPreferencesXmlSerializer : XmlFileModelItemSerializer
	{
		/// <summary>
		/// Explicit file path; null or empty means the default name in the supplied directory is
		/// used.
		/// </summary>
		private string fileFullName = null;
		public UserPreferencesXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			Type propertySerializerType = typeof(XmlSimpleAttributeValuePropertySerializer);
			// Version and product code are read and written through the simple attribute-value
			// serializer under the names "tipVersion" and "productCode".
			AddXmlModelPropertySerializer(UserPreferencesConstants.IdVersionNumber, "tipVersion", propertySerializerType);
			AddXmlModelPropertySerializer(UserPreferencesConstants.IdProductCodeNumber, "productCode", propertySerializerType);

			bool isEnumerable = true;
			bool optional = true;
			AddXmlModelItemListMapPropertySerializer(UserPreferencesConstants.IdSections, "Sections",
				"Section", typeof(IUserPreferencesSection), typeof(UserPreferencesSectionXmlSerializer), isEnumerable, optional);
		}

		public override string FileFullName
		{
			get
			{
				return this.fileFullName;
			}
			set
			{
				this.fileFullName = value;
			}
		}

		/// <summary>
		/// Example: with FileFullName empty and a directory named Prefs, the result is Prefs plus
		/// the platform separator plus TipPreferences.xml. In that case directoryInfo must not be
		/// null.
		/// </summary>
		public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			string fullName = null;

			if(!String.IsNullOrEmpty(this.FileFullName))
				fullName = this.FileFullName;
			else
				fullName = Path.Combine(directoryInfo.FullName, "TipPreferences.xml");
			
			return fullName;
		}

		/// <summary>
		/// The root node shares its name with the container of the sections list.
		/// </summary>
		protected override String GetXmlRootNodeName()
		{
			return "Sections";
		}
	}
}
