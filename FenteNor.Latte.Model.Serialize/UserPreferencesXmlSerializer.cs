using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using System;
using FenteNor.Cafe.Platform;
using System.IO;
namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Root serializer of the preferences file, holding version, product code and the list of
	/// sections.
	/// </summary>
	public class UserPreferencesXmlSerializer : XmlFileModelItemSerializer
	{
		private string fileFullName = null;
		public UserPreferencesXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			Type propertySerializerType = typeof(XmlSimpleAttributeValuePropertySerializer);
			AddXmlModelPropertySerializer("14F4E90A-CA8F-488B-AE45-4B1C9643F6DA", "tipVersion", propertySerializerType);
			AddXmlModelPropertySerializer("915654AF-712B-4213-B894-BE24FFAE6679", "productCode", propertySerializerType);

			bool isEnumerable = true;
			bool optional = true;
			AddXmlModelItemListMapPropertySerializer("183EF49F-2F2C-4DA1-8D4D-C624ED4725A2", "Sections",
				"Section", typeof(IUserPreferencesSection), typeof(UserPreferencesSectionXmlSerializer), isEnumerable, optional);
		}

		/// <summary>
		/// When set, this path overrides the default file location.
		/// </summary>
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
		/// An explicit FileFullName wins; otherwise the file is TipPreferences.xml in the given
		/// directory. The createDirectory flag is not used here.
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
		/// The root node is Sections, matching the sections list mapped above.
		/// </summary>
		protected override String GetXmlRootNodeName()
		{
			return "Sections";
		}
	}
}
