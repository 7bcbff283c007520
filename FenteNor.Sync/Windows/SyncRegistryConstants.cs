namespace FenteNor.Sync.Windows
{
    public static class SyncRegistryConstants
    {
        public const string KeyNameWelraLinAppWin = "WelraLinAppWin";
        
#if WindowsCE
        public const string KeyFullNameTipAppSync = KeyNameWelraLinAppWin;
#else
        public const string KeyFullNameTipAppSync = @"SOFTWARE\FenteNor\WelraLinAppWin";
#endif
        public const string ValueNamePortNumber = "PortNumber";
        public const string ValueNameUrlPrefix = "UrlPrefix";
        public const string ValueNameLanguageCode = "LanguageCode";
    }
}
