/*
 * Flags for what an update of sync action kinds set on each side; client bits run from 1 to 16,
 * server bits from 32 to 512, so ClientSend | ServerDelete is 8 + 128 = 136.
 */
namespace FenteNor.Sync.Model
{
    using System;

    [Flags]
    public enum UpdateSyncActionKindResult
    {
        /// <summary>
        /// As an int, -1 has every bit set, so a bitwise test against any flag below matches it.
        /// </summary>
        Unspecified = -1,

        None = 0,

        ClientUpdate = 1,

        ClientCreate = 2,

        ClientDelete = 4,

        ClientSend = 8,

        ServerUpdate = 32,

        ServerCreate = 64,

        ServerDelete = 128,

        ServerSend = 256,

        // Names that the sync model and the service use
        Unknown = None,
        NoSyncActionKindUpdated = None,
        SendClientItem = ClientSend,
        DeleteClientItem = ClientDelete,
        UnmatchedClientItem = 16,
        RequestClientItem = 1024,
        SendServerItem = ServerSend,
        DeleteServerItem = ServerDelete,
        UnmatchedServerItem = 512,
        RequestServerItem = 2048,
    }
}
