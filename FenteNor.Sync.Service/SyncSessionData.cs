/*
 * Groups the state that one sync session carries: its session info, partner id, the two models
 * being synced, the mode, the backup manager, and client transport items grouped by item kind.
 */
using System.Collections.Generic;

using FenteNor.Latte.Model;
using FenteNor.Cafe.Util;
using FenteNor.Sync.Model;
using FenteNor.Sync.Model.Serialize;



namespace FenteNor.Sync.Service
{
    public class SyncSessionData
    {
        public SyncSessionInfo ServiceInfo { get; set; }
        public string PartnerId { get; set; }
        public ILatteModel LatteModel { get; set; }
        public ISyncServerModel SyncModel { get; set; }
        public SyncMode SyncMode { get; set; }
        public FileBackupManager BackupManager { get; set; }
        public IList<LatteItemKind> SupportedItemKinds;
        public IDictionary<LatteItemKind, TransportItem[]> ClientTransportItems { get; set; }

        /// <summary>
        /// Starts both collections empty rather than null, so callers can add item kinds and items
        /// right away; all other members stay null or default until set.
        /// </summary>
        public SyncSessionData()
        {
            SupportedItemKinds = new List<LatteItemKind>();
            ClientTransportItems = new Dictionary<LatteItemKind, TransportItem[]>();
        }

    }
}
