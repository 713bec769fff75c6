namespace Ux
{
    /// <summary>
    /// How a bundle is shown; Protect is a bundle opened from its file, read as a permission.
    /// </summary>
    public enum VisibleType
    {
        Protect,
    }
}
