namespace FenteNor.Sync.Service
{
    /// <summary>
    /// Encapsules the error codes for the WelraLin Service exceptions.
    /// </summary>
    public static class WelraLinServiceFaultCodes
    {
        /// <summary>
        /// Unknown fault code.
        /// </summary>
        public const string Unknown = "Unknown";

        /// <summary>
        /// The fault code in the case database or sync locking failed.
        /// </summary>
        public const string LockFailed = "LockFailed";
        
        /// <summary>
        /// The fault code in the case the partnerId is invalid.
        /// </summary>
        public const string InvalidPartnerId = "InvalidPartnerId";
        
        /// <summary>
        /// The fault code in the case the syncSessionId is invalid.
        /// </summary>
        public const string InvalidSyncSessionId = "InvalidSyncSessionId";
        
        /// <summary>
        /// The fault code in the case the syncSession is not initialized.
        /// </summary>
        public const string UninitializedSyncSession = "UninitializedSyncSession";        

        /// <summary>
        /// The fault code in the case no client partner data is present, matching the message of
        /// the same name in TipServiceFaultMessages. Each code here has a message constant with the
        /// same member name there, so adding a code means adding its message with that name too.
        /// </summary>
        public const string MissingClientPartnerData = "MissingClientPartnerData";

        /// <summary>
        /// The fault code in the case the service detects it has to sync with TipAppWinFE.
        /// </summary>
        public const string TipAppWinFENotSupported = "TipAppWinFENotSupported"; 
    }
}
