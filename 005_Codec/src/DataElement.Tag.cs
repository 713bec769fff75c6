namespace Codec {
    public partial class DataElement {
        /// <summary>
        /// Sets the tag the element is used under (TagUse).
        /// </summary>
        protected void SetTag(TagCode code) {
            TagUse = new TagInfo(code);
        }
    }
}
