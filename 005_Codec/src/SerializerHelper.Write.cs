using System;
using System.IO;
using System.Text;

namespace Codec {
    /// <summary>
    /// The Ux byte layout. A document is a run of items; every item is one tag byte (TagCode),
    /// an Int32 length and that many bytes of payload. Numbers are little-endian (TagWriter and
    /// TagReader).
    ///
    ///   section    Preamble     length  SectionType (Int32), then the section's items
    ///   element    Element      length  [ElementKey item] [ElementValue item] child items
    ///   key        ElementKey   length  one value item (likewise ElementValue)
    ///   signature  Signature    length  the SignatureField's properties as value items, in
    ///                                   SignatureField.Values order, Sign last
    ///   value      value tag    length  the value:
    ///     SignedInteger, UnsignedInteger  1, 2, 4 or 8 bytes, the width of its NumberType
    ///     Float 4, Double 8, Boolean 1, DateTime and TimeSpan 8 (Int64 ticks)
    ///     String (UTF-8), Binary, Uuid (the BinaryGuidValue bytes), LitNull (no bytes) for a
    ///     null value
    ///
    /// A section's own key and value come first among its items, as an element's do. Sections
    /// stand at the top level; a section whose first item is a signature holds no user data.
    /// Positions: Position is where an element's tag is, DataPosition where its payload starts
    /// (a section's: DataStart, after its type); SignPosition is where the Sign value starts.
    /// A value type without a tag here is refused with ErrorMessages' type message.
    /// </summary>
    public partial class SerializerHelper {
        /// <summary>
        /// Writes the elements one after the other; their positions are set to where they are
        /// written.
        /// </summary>
        public static byte[] Serialize(DataElement[] elements) {
            using (var stream = new MemoryStream()) {
                var writer = new TagWriter(stream);
                foreach (var element in elements) {
                    Write(writer, element);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Lays the element out in the section (a new one when null) and returns the section.
        /// </summary>
        public static SectionElement Serialize(DataElement element, SectionElement section) {
            section ??= new SectionElement();
            section.Elements.Add(element);
            return section;
        }

        /// <summary>
        /// Sets the positions of the section and its elements, the section standing at offset 0.
        /// </summary>
        public static void Complete(SectionElement section) {
            Serialize(new DataElement[] { section });
        }

        private static void Write(TagWriter writer, DataElement element) {
            element.Position = writer.BaseStream.Position;

            if (element is SignatureField field) {
                Item(writer, TagCode.Signature, () => {
                    element.DataPosition = writer.BaseStream.Position;
                    foreach (var value in field.Values()) {
                        field.SignPosition = writer.BaseStream.Position;
                        WriteValue(writer, value);
                    }
                });
                return;
            }

            var section = element as SectionElement;
            Item(writer, section != null ? TagCode.Preamble : TagCode.Element, () => {
                if (section != null) {
                    section.TagStart = element.Position;
                    writer.Write((int)section.Section.SectionType);
                    section.DataStart = writer.BaseStream.Position;
                }
                element.DataPosition = writer.BaseStream.Position;

                if (element.Key != null) {
                    Item(writer, TagCode.ElementKey, () => WriteValue(writer, element.Key));
                }
                if (element.Value != null) {
                    Item(writer, TagCode.ElementValue, () => WriteValue(writer, element.Value));
                }
                foreach (var child in element.Elements) {
                    Write(writer, child);
                }

                if (section != null) {
                    section.DataSize = (int)(writer.BaseStream.Position - section.DataStart);
                }
            });
        }

        private static void WriteValue(TagWriter writer, ValueBase value) {
            (TagCode Tag, Action Payload) item = value switch {
                { IsNull: true } => (TagCode.LitNull, () => { }),
                NumberValueBase v => (v.IsSigned ? TagCode.SignedInteger : TagCode.UnsignedInteger, () => {
                    for (int i = 0; i < 1 << ((int)v.NumberType / 2); i++) {
                        writer.Write((byte)(v.Bits >> (8 * i)));
                    }
                }),
                SingleValue v => (TagCode.Float, () => writer.Write(v.Value)),
                DoubleValue v => (TagCode.Double, () => writer.Write(v.Value)),
                BooleanValue v => (TagCode.Boolean, () => writer.Write(v.Value)),
                StringValue v => (TagCode.String, () => writer.Write(Encoding.UTF8.GetBytes(v.Value))),
                BinaryValue v => (TagCode.Binary, () => writer.Write(v.Value)),
                BinaryGuidValue v => (TagCode.Uuid, () => writer.Write(v.Value)),
                DateTimeValue v => (TagCode.DateTime, () => writer.Write(v.DateTime.Ticks)),
                TimeSpanValue v => (TagCode.TimeSpan, () => writer.Write(v.TimeSpan.Ticks)),
                _ => throw new NotSupportedException(ErrorMessages.GetTypeCodeMessage().ToString()),
            };
            Item(writer, item.Tag, item.Payload);
        }

        /// <summary>
        /// Writes the tag, the payload, and then the payload's length before it.
        /// </summary>
        private static void Item(TagWriter writer, TagCode tag, Action payload) {
            writer.Write((byte)tag);
            long lengthAt = writer.BaseStream.Position;
            writer.Write(0);
            payload();

            long end = writer.BaseStream.Position;
            writer.BaseStream.Position = lengthAt;
            writer.Write((int)(end - lengthAt - 4));
            writer.BaseStream.Position = end;
        }
    }
}
