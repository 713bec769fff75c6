/*
 * Keeps a reference to the DataElement it is given at construction.
 */
namespace Codec {
    public class ElementWrapper {
        private DataElement element;

        public ElementWrapper(DataElement source) {
            element = source;
        }
    }
}
