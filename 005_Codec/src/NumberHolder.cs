/*
 * Keeps a read-only reference to the NumberValueBase it is given.
 */
namespace Codec {
    public class NumberHolder {
        private readonly NumberValueBase number;

        public NumberHolder(NumberValueBase value) {
            number = value;
        }
    }
}
