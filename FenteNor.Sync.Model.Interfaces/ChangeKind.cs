namespace FenteNor.Sync.Model
{
    /// <summary>
    /// How an item changed since the last sync. Unspecified is zero, so it is the value of an item
    /// never set.
    /// </summary>
    public enum ChangeKind
    {
        Unspecified = 0,

        NewlyCreated = 1,

        Modified = 2,

        Deleted = 3,

        Unchanged = 4,

        // Names that the sync model uses for the same kinds
        None = Unspecified,
        Unknown = Unspecified,
        Added = NewlyCreated,
        Created = NewlyCreated,
        Updated = Modified,
        Removed = Deleted,
        Unmodified = Unchanged,
        Processed = Unchanged,
    }
}
