namespace Sheet.Shards
{
    /// <summary>
    /// The button that closed the sign-info dialog.
    /// </summary>
    public enum ShardPriority
    {
        Cancel,
        Save,
        Make,
    }
}
