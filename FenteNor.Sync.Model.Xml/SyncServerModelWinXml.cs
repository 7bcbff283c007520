/*
 * Creates a Windows server model backed by XML files, defaulting the data folder when the argument
 * is null. Create builds a SyncServerModelWinXmlType, whose serializer registers the settings, the
 * setup settings and both partner-data children, and passes the folder and the type to
 * SyncServerModelWin.Create.
 */
namespace FenteNor.Sync.Model
{
    using System;
    using System.IO;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe;
    using FenteNor.Cafe.DataTypes;
    
    using FenteNor.Sync.Model.Serialize;

    public class SyncServerModelWinXml : SyncServerModelWin
    {
        public SyncServerModelWinXml(IModelProperty parentProperty, IModelItemType itemType) : base(parentProperty, itemType) { }
        /// <summary>
        /// A null folder defaults to Documents\FenteNor\Sync; an empty string is passed on
        /// unchanged.
        /// </summary>
        public static ISyncServerModel Create(string folderFullName = null)
        {
            if (folderFullName == null)
            {
                folderFullName = Path.Combine(DefaultUserDataFolderFullName, WellKnownSyncXmlFolderNames.Sync);
            }
            var type = new SyncServerModelWinXmlType(null, ModelItemType.GetModelItemType());
            return SyncServerModelWin.Create(folderFullName, type);
        }
        protected static string DefaultUserDataFolderFullName
        {
            get
            {
                // Recomputed on each read from the user's personal documents folder, giving the
                // same root as the client model's default.
                var docDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                return Path.Combine(docDir, "FenteNor");
            }
        }
    }
}
