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

        // Names that the sync model and the service use for the same actions
        Nothing = None,
        Add = Create,
        Modify = Update,
        Remove = Delete,
        CreateClient = Create,
        ModifyClient = Update,
        DeleteClient = Delete,
        TransferClient = Send,

        Request = 32,

        Receive = 64,
    }
}
