/*
 * Declares the client sync model: client partner data reached by partner id, a single server
 * partner data slot with its own factory, and a running-synchronization flag. Updating partner
 * data from a Latte model handles one item kind per call.
 */
namespace FenteNor.Sync.Model
{
    using System.Collections.Generic;
    using FenteNor.Cafe.Model;
    using FenteNor.Latte.Model;

    public interface ISyncClientModel : IModel
    {
        ISyncClientPartnerData CreateOrGetClientPartnerData(string partnerId, bool createIfNull = false);

        void RemoveClientPartnerData(ISyncClientPartnerData syncPartnerData);

        IList<string> PartnerIds { get; }

        ISyncClientPartnerData UpdateClientPartnerData(string partnerId, ILatteModel itemModel, LatteItemKind itemKind);

        ISyncPartnerData ServerPartnerData { get; set; }

        ISyncPartnerData CreateServerPartnerData();

        bool SynchronizationRunning { get; set; }
    }
}
