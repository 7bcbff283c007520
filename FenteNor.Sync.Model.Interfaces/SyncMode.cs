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

        // Names that the sync model uses: the client's data overwrites the server's, or inverse
        Overwrite = OverwriteServer,
        InverseOverwrite = OverwriteClient,
        
    }
}
