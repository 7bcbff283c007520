namespace FenteNor.Sync.Model
{
    /// <summary>
    /// Direction in which conflicts are resolved.
    /// </summary>
    public enum SyncMode
    {
        Unspecified = 0,

        Merge = 1,

        OverwriteClient = 2,

        OverwriteServer = 3,
        
    }
}
