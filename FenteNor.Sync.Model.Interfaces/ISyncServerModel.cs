/*
 * Declares the server sync model: settings and setup settings with factories, server partner data
 * reached by partner id, and one client partner data slot.
 */
namespace FenteNor.Sync.Model
{
    using System.Collections.Generic;
    using FenteNor.Cafe.Model;
    using FenteNor.Latte.Model;

    public interface ISyncServerModel : IModel
    {
        ISyncServerSettings Settings { get; set; }

        ISyncServerSettings CreateSettings();

        ISyncServerSetupSettings SetupSettings { get; set; }

        ISyncServerSetupSettings CreateSetupSettings();

        ISyncServerPartnerData CreateOrGetServerPartnerData(string partnerId, bool createIfNull = false);

        void RemoveServerPartnerData(ISyncServerPartnerData syncPartnerData);

        IList<string> PartnerIds { get; }

        void UpdateServerPartnerData(string partnerId, ILatteModel itemModel, LatteItemKind itemKind);

        ISyncPartnerData ClientPartnerData { get; set; }

        ISyncPartnerData CreateClientPartnerData();

        /// <summary>
        /// Takes one item kind, a sync mode, the server and client item collections and their
        /// containers, which can create sync items; the result is a flags value naming the actions
        /// set on each side.
        /// </summary>
        UpdateSyncActionKindResult UpdateSyncItemsSyncActionKind(
            LatteItemKind itemKind,
            SyncMode syncMode,
            IListMapModelItem serverSyncItems,
            IListMapModelItem clientSyncItems,
            ISyncItemContainer serverSyncItemContainer,
            ISyncItemContainer clientSyncItemContainer);
    }
}
