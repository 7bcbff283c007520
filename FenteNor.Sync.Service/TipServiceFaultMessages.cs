namespace FenteNor.Sync.Service
{
    /// <summary>
    /// Encapsules the error messages for the WelraLin Service exceptions.
    /// </summary>
    public static class TipServiceFaultMessages
    {
        /// <summary>
        /// The fault message in the case database or sync locking failed.
        /// </summary>
        public const string LockFailed = "One or more time tracking data files are in use and cannot be locked.";

        /// <summary>
        /// The fault message in the case the partnerId is invalid.
        /// </summary>
        public const string InvalidPartnerId = "The passed partnerId parameter is invalid.";

        /// <summary>
        /// The fault message in the case the syncSessionId is invalid.
        /// </summary>
        public const string InvalidSyncSessionId = "The passed syncSessionId parameter is invalid. Did you call 'CreateSyncSession'?";

        /// <summary>
        /// The fault message in the case the syncSession is not initialized.
        /// </summary>
        public const string UninitializedSyncSession = "The sync session is not initialized. Did you call 'InitSyncSession'?";

        /// <summary>
        /// The fault message in the case no client partner data is present. Its text points to
        /// CompareSyncItems as the call that supplies it, so operations depending on that data
        /// expect CompareSyncItems to run first in the sync run. Pairs with the fault code of the
        /// same name.
        /// </summary>
        public const string MissingClientPartnerData = "No client partner data found. Did you call 'CompareSyncItems'?";

        /// <summary>
        /// The fault message in the case the service detects it has to sync with TipAppWinFE.
        /// </summary>
        public const string TipAppWinFENotSupported = "FenteNor Sync does not support FenteNor for Windows FE."; 
    }
}
