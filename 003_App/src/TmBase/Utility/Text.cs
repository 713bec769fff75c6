namespace TmBase.Utility
{
    public static class Text
    {
        /// <summary>
        /// Placeholder shown in place of a secret that is set but never read back.
        /// </summary>
        public const string Dummy = "********";
    }
}
