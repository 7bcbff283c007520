/*
 * Holds each item's sync state: modification time, change kind, pending sync action, and
 * out-of-scope and processed flags.
 */
namespace FenteNor.Sync.Model
{
    using System;
    using FenteNor.Cafe.Model;

    public interface ISyncItem : IModelItem
    {
        DateTime ModificationDateUtc { get; set; }

        ChangeKind ChangeKind { get; set; }

        SyncActionKind SyncActionKind { get; set; }

        bool IsOutOfSyncScope { get; set; }

        bool IsProcessed { get; set; }
    }
}
