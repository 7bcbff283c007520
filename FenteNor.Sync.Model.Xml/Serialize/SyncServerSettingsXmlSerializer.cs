/*
 * Stores the server settings, here only the server IP address, in an XML file. The file location
 * can be set explicitly through FileFullName; otherwise GetFileFullName falls back to a well-known
 * file name inside the given directory.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using System.IO;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Sync.Model.Constants;
    

    public class SyncServerSettingsXmlSerializer : XmlFileModelItemSerializer
    {
        public SyncServerSettingsXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddXmlModelPropertySerializer(SyncServerSettingsConstants.IdServerIpAddress, SyncXmlSerializeConstants.XmlNameServerIpAddress, null, false, DataType.Unspecified);
        }
        private string fileFullName;
        public override string FileFullName { get { return this.fileFullName; } set { this.fileFullName = value; } }
        
        /// <summary>
        /// A null or empty FileFullName selects the fallback, which needs a non-null directoryInfo.
        /// An explicit path ignores both directoryInfo and createDirectory.
        /// </summary>
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
        string settingsFileFullName = null;
        if (!string.IsNullOrEmpty(this.FileFullName))
        {
        settingsFileFullName = this.FileFullName;
        }
        else
        {
        settingsFileFullName = Path.Combine(directoryInfo.FullName, WellKnownSyncXmlFileNames.ServerSettings);
        }
        return settingsFileFullName;
        }
        
                /// <summary>
                /// Root element name of the settings file.
                /// </summary>
                protected override string GetXmlRootNodeName()
                {
                    return SyncXmlSerializeConstants.XmlNameSettings;
                }
    }
}
