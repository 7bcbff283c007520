namespace FenteNor.Sync.Model.Serialize
{
    using System.IO;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    

    /// <summary>
    /// Holds server settings in a single file whose path can be set explicitly instead of derived
    /// from the folder.
    /// </summary>
    public class SyncServerSettingsXmlSerializer : XmlFileModelItemSerializer
    {
        public SyncServerSettingsXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddXmlModelPropertySerializer("4C8BEFBF-6BEB-4705-9654-458384B10533", "ServerIpAddress", null, false, DataType.Undefined);
        }
        private string fileFullName;
        /// <summary>
        /// When set, this path takes precedence over the default file name in GetFileFullName.
        /// </summary>
        public override string FileFullName { get { return this.fileFullName; } set { this.fileFullName = value; } }
        
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
        string fileFullNameX = null;
        // A null or empty path falls back to "TipServerSettings.xml" in the given directory, which
        // must then be non-null.
        if (!string.IsNullOrEmpty(this.FileFullName))
        {
        fileFullNameX = this.FileFullName;
        }
        else
        {
        fileFullNameX = Path.Combine(directoryInfo.FullName, "TipServerSettings.xml");
        }
        return fileFullNameX;
        }
        
                protected override string GetXmlRootNodeName()
                {
                    return "ServerSettings";
                }
    }
}
