/*
 * Creates a Windows client model backed by XML files, supplying a default data folder when none is
 * given. Create builds a SyncClientModelWinXmlType, whose serializer tree determines the file
 * layout, and hands the folder and the type to the base class's Create.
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

    public class SyncClientModelWinXml : SyncClientModelWin
    {
        public SyncClientModelWinXml(IModelProperty parentProperty, IModelItemType itemType) : base(parentProperty, itemType) { }

        /// <summary>
        /// A null folder defaults to Documents\FenteNor\Sync, the same folder the server model uses
        /// by default.
        /// </summary>
        public static ISyncClientModel Create(string folderFullName = null)
        {
            // Only null selects the default; an empty string is passed through unchanged.
            if (folderFullName == null)
            {
                folderFullName = Path.Combine(DefaultUserDataFolderFullName, WellKnownSyncXmlFolderNames.Sync);
            }
            var type = new SyncClientModelWinXmlType(null, ModelItemType.GetModelItemType());
            return SyncClientModelWin.Create(folderFullName, type);
        }
        /// <summary>
        /// Resolves to a fixed subfolder of the user's personal documents folder and is recomputed
        /// on each read.
        /// </summary>
        protected static string DefaultUserDataFolderFullName
        {
            get
            {
                var docDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                return Path.Combine(docDir, "FenteNor");
            }
        }
    }
}
