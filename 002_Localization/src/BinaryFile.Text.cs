namespace Localization
{
    using System.IO;
    using System.Text;

    public partial class BinaryFile
    {
        /// <summary>
        /// A byte order mark (UTF-8, UTF-16, UTF-32) names the encoding. Without one the bytes are
        /// read as UTF-8; with detectEncoding, bytes that are not valid UTF-8 are read in the
        /// system's default code page instead.
        /// </summary>
        public string ReadText(bool detectEncoding)
        {
            Encoding encoding = new UTF8Encoding(false);
            if (detectEncoding)
            {
                try
                {
                    new UTF8Encoding(false, true).GetString(Bytes);
                }
                catch (DecoderFallbackException)
                {
                    encoding = Encoding.Default;
                }
            }
            using (var reader = new StreamReader(new MemoryStream(Bytes), encoding, true))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
