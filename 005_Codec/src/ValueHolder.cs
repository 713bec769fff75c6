namespace Codec {
    public class ValueHolder {
        private readonly ValueBase interfaceType;

        /// <summary>
        /// Keeps a reference to the source value; it does not copy it.
        /// </summary>
        public ValueHolder(ValueBase source) {
            interfaceType = source;
        }
    }
}
