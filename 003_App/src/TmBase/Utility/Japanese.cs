namespace TmBase.Utility
{
    public static class Japanese
    {
        /// <summary>
        /// Caption for the given Japanese source text; the source text is the caption.
        /// </summary>
        public static string Text (string Text)
        {
            return Text;
        }
    }
}
