namespace FenteNor.Sync.Model
{
    using System;

    /// <summary>
    /// Flags, so one item can carry several actions at once, for example Update | Send = 18.
    /// </summary>
    [Flags]
    public enum SyncActionKind
    {
        Unspecified = 0,

        /// <summary>
        /// None is 1, not 0, so "no action" stays distinct from the unset value.
        /// </summary>
        None = 1,

        Update = 2,

        Create = 4,

        Delete = 8,

        Send = 16,

        // Names that the sync model and the service use. On a partner's item, Send and Receive
        // mean that the other partner's item is written there: added when it is missing, else
        // updated (Add and Modify); Request means the item's data is sent to the other partner.
        Nothing = None,
        Add = Send,
        Modify = Send,
        Remove = Delete,

        Request = 32,

        Receive = Send | Update,

        CreateClient = Request,
        ModifyClient = Request,
        DeleteClient = Delete,
        TransferClient = Request,
    }
}
