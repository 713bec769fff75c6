/*
 * Exercises the codec end to end. Documents are built from sections of key/value pairs, written
 * with SerializerHelper, read back with DocumentReader, and compared value by value and offset by
 * offset. The signing tests hash SignedPayload.DataBytesForSign with HMAC-SHA256, append the field
 * as its own section, and check that a reader rebuilds the same signed bytes. Further tests cover
 * TypeDetector flags, the width and wrapping of the integer constructors, and that truncated or
 * unknown input throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Codec;
using Xunit;

namespace Codec.Tests {
    public class CodecTests {
        private static DataElement Pair(string key, ValueBase value) {
            return new DataElement { Key = new StringValue(key), Value = value };
        }

        private static SectionElement Section(SectionType type, params DataElement[] elements) {
            var section = new SectionElement();
            section.Section.SectionType = type;
            section.Elements.AddRange(elements);
            return section;
        }

        private static byte[] Document() {
            // Two sections in a fixed order, with a non-ASCII string to exercise UTF-8. The marker
            // and signing tests rely on this exact layout.
            return SerializerHelper.Serialize(new DataElement[] {
                Section(SectionType.Inform, Pair("title", new StringValue("Ünïcode"))),
                Section(SectionType.DataStream, Pair("blob", new BinaryValue(new byte[] { 1, 2, 3 }))),
            });
        }

        // Signs the document the way a signer does and appends the signature section.
        private static byte[] Sign(byte[] document, SignatureField field, byte[] key) {
            // The payload is built before Sign is assigned and covers the document followed by the
            // field's bytes ahead of its signature, so the hash never covers itself.
            var payload = new SignedPayload(document, field);
            field.Sign = new HMACSHA256(key).ComputeHash(payload.DataBytesForSign);
            // The field is written as a section of its own. Reading finds it as the single element
            // of the last section.
            byte[] section = SerializerHelper.Serialize(new DataElement[] { SerializerHelper.Serialize(field, null) });
            // The signature section goes after the document, so every offset inside the document
            // stays the same.
            return document.Concat(section).ToArray();
        }

        [Fact]
        public void DocumentOfSeveralValueKindsRoundTrips() {
            var guid = Guid.NewGuid();
            var when = new DateTime(2024, 2, 29, 12, 30, 0);
            var child = Pair("child", new BooleanValue(true));
            var node = Pair("node", new DoubleValue(2.5));
            node.Elements.Add(child);
            // Covers each value kind once, including ulong.MaxValue, a byte 200 held in a signed
            // integer, a null string and a node with a nested child.
            var section = Section(SectionType.Class,
                Pair("s", new StringValue("text")), Pair("i", new SignedInteger(-5)), Pair("u", new UnsignedInteger(ulong.MaxValue)),
                Pair("b", new SignedInteger((byte)200)), Pair("f", new SingleValue(1.5f)), Pair("bin", new BinaryValue(new byte[] { 9, 8 })),
                Pair("g", new BinaryGuidValue(guid)), Pair("d", new DateTimeValue(when)), Pair("t", new TimeSpanValue(TimeSpan.FromSeconds(90))),
                Pair("n", new StringValue(null)), node);

            byte[] bytes = SerializerHelper.Serialize(new DataElement[] { section });
            // The second argument true keeps signature fields; the signing test shows that false
            // leaves them out.
            var read = (SectionElement)DocumentReader.Read(bytes, true).Elements.Single();

            Assert.Equal(SectionType.Class, read.Section.SectionType);
            var e = read.Elements;
            // Keys come back in written order, so indexes 0 to 10 below line up with the pairs
            // above.
            Assert.Equal(new[] { "s", "i", "u", "b", "f", "bin", "g", "d", "t", "n", "node" }, e.Select(x => ((StringValue)x.Key).Value));
            Assert.Equal("text", ((StringValue)e[0].Value).Value);
            Assert.Equal(-5, ((SignedInteger)e[1].Value).Bits);
            // Bits is a long, so ulong.MaxValue reads back as -1 and is cast to ulong to compare.
            Assert.Equal(ulong.MaxValue, (ulong)((UnsignedInteger)e[2].Value).Bits);
            Assert.Equal(200, ((SignedInteger)e[3].Value).Bits);
            Assert.Equal(1.5f, ((SingleValue)e[4].Value).Value);
            Assert.Equal(new byte[] { 9, 8 }, ((BinaryValue)e[5].Value).Value);
            Assert.Equal(guid, new Guid(((BinaryGuidValue)e[6].Value).Value));
            Assert.Equal(when, ((DateTimeValue)e[7].Value).DateTime);
            Assert.Equal(TimeSpan.FromSeconds(90), ((TimeSpanValue)e[8].Value).TimeSpan);
            // Only IsNull is checked and there is no cast, so this passes whatever value class the
            // reader builds for null.
            Assert.True(e[9].Value.IsNull);
            Assert.Equal(2.5, ((DoubleValue)e[10].Value).Value);
            Assert.True(((BooleanValue)e[10].Elements.Single().Value).Value);
            // The offsets the writer recorded for the nested child equal those the reader finds.
            Assert.Equal(new[] { child.Position, child.DataPosition }, new[] { e[10].Elements[0].Position, e[10].Elements[0].DataPosition });
        }

        [Fact]
        public void SectionMarkersMatchTheBytes() {
            byte[] bytes = Document();
            var markers = DocumentReader.GetSectionMarkers(DocumentReader.Read(bytes, true));

            Assert.Equal(new[] { SectionType.Inform, SectionType.DataStream }, markers.Select(m => m.SectionType));
            // Sections sit end to end. The first starts at 0, the next starts at the first one's
            // BlockSize, and the last ends at the end of the bytes, so BlockSize counts the whole
            // section, header included.
            Assert.Equal(0, markers[0].TagStart);
            Assert.Equal(markers[0].BlockSize, markers[1].TagStart);
            Assert.Equal(bytes.Length, markers[1].TagStart + markers[1].BlockSize);
            foreach (var marker in markers) {
                Assert.Equal((byte)TagCode.Preamble, bytes[marker.TagStart]);
                // The four bytes just before DataStart hold the section type, the same preamble
                // layout that Parse reads: tag byte, length, then type.
                Assert.Equal((int)marker.SectionType, BitConverter.ToInt32(bytes, (int)marker.DataStart - 4));
                Assert.Equal((byte)TagCode.Element, bytes[marker.DataStart]);
            }
        }

        [Fact]
        public void PayloadLeavesOutTheSignatureAndPointsBackAtTheUserData() {
            byte[] document = Document();
            byte[] key = { 7, 7, 7 };
            byte[] signed = Sign(document, new SignatureField { SignerName = "signer", KeyData = new byte[] { 5 } }, key);

            var read = (SignatureField)DocumentReader.Read(signed, true).Elements.Last().Elements.Single();
            // TargetStartPoint is relative to the field's own position, so the sum 0 points at the
            // start of the document. TargetLength is the whole document.
            Assert.Equal(0, read.Position + read.TargetStartPoint);
            Assert.Equal((ulong)document.Length, read.TargetLength);
            // These are the field's bytes from its tag up to the start of the signature value.
            byte[] fieldWithoutSign = signed[(int)read.Position..(int)read.SignPosition];

            var payload = new SignedPayload(signed, read);
            Assert.Equal(document, payload.UserDataBytes);
            Assert.Equal(read.Sign, payload.SignatureBytes);
            Assert.Equal(document.Concat(payload.DataBeforeSign), payload.DataBytesForSign);
            // The first five bytes, the tag and the four-byte length, are left out of the
            // comparison because the stored length also covers the signature value.
            Assert.Equal(fieldWithoutSign.Skip(5), payload.DataBeforeSign.Skip(5));
            // What the signer signed is what the verifier rebuilds: the signature checks.
            Assert.Equal(read.Sign, new HMACSHA256(key).ComputeHash(payload.DataBytesForSign));
            // Reading with false leaves the signature section empty.
            Assert.Empty(DocumentReader.Read(signed, false).Elements.Last().Elements);
        }

        [Fact]
        public void SignatureReaderReadsBackAWrittenSignature() {
            var guid = Guid.NewGuid();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, Sign(Document(), new SignatureField { SignerName = "signer", SignerGuid = guid, Method = 3 }, new byte[] { 1 }));

            using (var reader = new SignatureReader(path)) {
                var field = reader.Signatures.Single();
                // Info is never set here, so 252 is whatever writing and reading the field leave
                // in it.
                Assert.Equal(("signer", guid, 3, 252), (field.SignerName, field.SignerGuid, field.Method, (int)field.Info.Value));
                // HMAC-SHA256 always gives 32 bytes.
                Assert.Equal(32, field.Sign.Length);
                Assert.Null(field.KeyData);
            }
            File.Delete(path);
        }

        [Fact]
        public void DetectorTellsTheKindsApart() {
            Assert.True(new TypeDetector(typeof(int)).IsValue);
            var nullable = new TypeDetector(typeof(Guid?));
            // A nullable Guid is both nullable and a Guid, and its ObjectType is Nullable because
            // Detect tests that first.
            Assert.True(nullable.IsNullable && nullable.IsUuid);
            Assert.Equal(ObjectKinds.ObjectKind.Nullable, nullable.ObjectType);
            Assert.True(new TypeDetector(typeof(byte[])).IsByteArray);
            Assert.True(new TypeDetector(typeof(TimeSpan)).IsTimeSpan);
            Assert.True(new TypeDetector(typeof(FileEntry)).IsFile);
            // Detection follows the wrapped value's type, a ValueBase, even though the declared
            // type is object.
            Assert.True(new ValueWrapper(typeof(object), new StringValue("x")).TypeDetect.IsUxValue);
            Assert.True(new ValueWrapper(typeof(object), new DataElement()).IsElement);
        }

        [Fact]
        public void IntegerSettersKeepTheEdgeValues() {
            // UnsignedInteger reads a negative input as unsigned at its own width. For -1, sbyte
            // gives 255 as a Byte, short gives 65535, int gives 4294967295, and long gives bits
            // that cast to ulong.MaxValue.
            Assert.Equal((255L, NumberKind.Byte), (new UnsignedInteger((sbyte)-1).Bits, new UnsignedInteger((sbyte)-1).NumberType));
            Assert.Equal(65535, new UnsignedInteger((short)-1).Bits);
            Assert.Equal(4294967295, new UnsignedInteger(-1).Bits);
            Assert.Equal(ulong.MaxValue, (ulong)new UnsignedInteger(-1L).Bits);
            // SignedInteger widens an unsigned input one step so it stays positive: byte 200
            // becomes Int16 and uint.MaxValue becomes Int64. ulong.MaxValue has no wider type, so
            // its bits read as -1.
            Assert.Equal((200L, NumberKind.Int16), (new SignedInteger((byte)200).Bits, new SignedInteger((byte)200).NumberType));
            Assert.Equal(NumberKind.Int64, new SignedInteger(uint.MaxValue).NumberType);
            Assert.Equal(-1, new SignedInteger(ulong.MaxValue).Bits);
        }

        [Fact]
        public void BrokenDocumentsFailWithAnError() {
            var node = Pair("node", new SignedInteger(1));
            node.Elements.Add(Pair("child", new BooleanValue(true)));
            byte[] bytes = SerializerHelper.Serialize(new DataElement[] { Section(SectionType.Inform, node, new SignatureField()) });
            // Every proper prefix of a valid document, from 1 byte up to one byte short, must
            // throw EndOfStreamException and never return a partial tree.
            for (int length = 1; length < bytes.Length; length++) {
                Assert.Throws<EndOfStreamException>(() => DocumentReader.Read(bytes[..length], true));
            }
            // A bare five-byte header whose tag byte is not one that Parse handles.
            Assert.Throws<NotSupportedException>(() => DocumentReader.Read(new byte[] { 0x40, 0, 0, 0, 0 }, true));
            // FileEntry values are refused when writing.
            Assert.Throws<NotSupportedException>(() => SerializerHelper.Serialize(new[] { Pair("file", new FileEntry()) }));
        }
    }
}
