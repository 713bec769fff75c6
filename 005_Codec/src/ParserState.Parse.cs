/*
 * Turns a tag-length-value byte stream into a tree of nodes under one BlockNode. Parse reads one
 * item header per pass. Open makes a section or element the current Node and pushes the previous
 * frame, and the inner loop pops frames once their bytes are used up. ReadValue decodes one value
 * item, and ReadField gathers value items up to the field's length. reader, Node, Element, the
 * current frame and the frame stack are instance state that these methods share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Codec {
    public partial class ParserState {
        /// <summary>
        /// Reads the stream's items (the layout is in SerializerHelper.Write.cs) into a new
        /// block, which it returns. Each open section or element has a frame on the stack; the
        /// top level has the unbounded frame. A stream that ends inside an item throws
        /// EndOfStreamException; an unknown tag throws NotSupportedException.
        /// </summary>
        public BlockNode Parse(TagReader input) {
            reader = input;
            Block = new BlockNode();
            blocks.Add(Block);
            Node = Block;

            while (true) {
                // Several nested items can end at the same byte, so frames are popped in a loop.
                // Once the stack is empty and the current frame counts as read, the block is
                // complete.
                while (currentReference.IsRead(reader.BaseStream)) {
                    if (referenceStack.Count == 0) {
                        return Block;
                    }
                    currentReference = referenceStack.Pop();
                    // A frame with no node falls back to Block, so items after it attach at the
                    // top level.
                    Node = currentReference.Node ?? Block;
                }

                // Every item starts with a one-byte tag and a four-byte length. The tag's offset
                // is kept as the item's start position.
                long position = reader.BaseStream.Position;
                var tag = (TagCode)reader.ReadByte();
                int length = reader.ReadInt32();

                switch (tag) {
                    case TagCode.Preamble:
                        // A preamble's length also counts the four-byte section type read next.
                        // For example, length 20 gives 16 data bytes starting just after the type.
                        var section = new SectionElement(position) { TagStart = position };
                        section.Section.SectionType = (SectionType)reader.ReadInt32();
                        section.DataStart = reader.BaseStream.Position;
                        section.DataSize = length - 4;
                        Open(section, section.DataSize);
                        break;
                    case TagCode.Element:
                        // An element's length counts only the bytes after its header, so its frame
                        // covers exactly its nested items.
                        Open(new NodeElement(position), length);
                        break;
                    case TagCode.ElementKey:
                        // Keys and values belong to the innermost open node and create no element
                        // of their own.
                        Node.Key = ReadValue();
                        break;
                    case TagCode.ElementValue:
                        Node.Value = ReadValue();
                        break;
                    case TagCode.Signature:
                        // A signature field is a leaf: it is added to the current node and no
                        // frame is pushed, so the items after it still belong to the same node.
                        Element = ReadField(position, length);
                        Node.Elements.Add(Element);
                        break;
                    default:
                        throw new NotSupportedException(ErrorMessages.GetTypeCodeMessage().ToString());
                }
            }
        }

        /// <summary>
        /// The order matters. The node joins its parent before Node changes, and the parent's frame
        /// is pushed so that Parse can return to the parent when this node's bytes are read.
        /// </summary>
        private void Open(NodeElement node, int size) {
            node.DataPosition = reader.BaseStream.Position;
            Node.Elements.Add(node);
            referenceStack.Push(currentReference);
            currentReference = new StackFrame((int)node.DataPosition, size) { Node = node };
            Element = Node = node;
        }

        private SignatureField ReadField(long position, int length) {
            var field = new SignatureField(position) { DataPosition = reader.BaseStream.Position };
            var values = new List<ValueBase>();
            // Values are read until the field's declared length is used up. SignPosition ends at
            // the start of the last value, which the signing tests treat as the signature.
            while (reader.BaseStream.Position < field.DataPosition + length) {
                field.SignPosition = reader.BaseStream.Position;
                values.Add(ReadValue());
            }
            field.SetValues(values);
            return field;
        }

        private ValueBase ReadValue() {
            var tag = (TagCode)reader.ReadByte();
            int length = reader.ReadInt32();
            // The length is checked against the bytes left because ReadBytes quietly returns a
            // shorter array at the end of the stream. With the check, a truncated item throws
            // EndOfStreamException instead.
            if (length < 0 || length > reader.BaseStream.Length - reader.BaseStream.Position) {
                throw new EndOfStreamException();
            }
            byte[] bytes = reader.ReadBytes(length);
            // Each value is decoded from its own stream over its payload, so a value reader can
            // never run into the next item. A payload too short for its type throws
            // EndOfStreamException.
            var value = new TagReader(new MemoryStream(bytes));

            // Integer types are chosen by byte length: a signed tag with length 2 reads an Int16.
            // Any other length for an integer tag falls to the default arm and throws. LitNull
            // becomes a BinaryValue holding null.
            return (tag, length) switch {
                (TagCode.SignedInteger, 1) => new SignedInteger(value.ReadSByte()),
                (TagCode.SignedInteger, 2) => new SignedInteger(value.ReadInt16()),
                (TagCode.SignedInteger, 4) => new SignedInteger(value.ReadInt32()),
                (TagCode.SignedInteger, 8) => new SignedInteger(value.ReadInt64()),
                (TagCode.UnsignedInteger, 1) => new UnsignedInteger(value.ReadByte()),
                (TagCode.UnsignedInteger, 2) => new UnsignedInteger(value.ReadUInt16()),
                (TagCode.UnsignedInteger, 4) => new UnsignedInteger(value.ReadUInt32()),
                (TagCode.UnsignedInteger, 8) => new UnsignedInteger(value.ReadUInt64()),
                (TagCode.Float, _) => new SingleValue(value.ReadSingle()),
                (TagCode.Double, _) => new DoubleValue(value.ReadDouble()),
                (TagCode.Boolean, _) => new BooleanValue(value.ReadBoolean()),
                (TagCode.String, _) => new StringValue(Encoding.UTF8.GetString(bytes)),
                (TagCode.Binary, _) => new BinaryValue(bytes),
                (TagCode.Uuid, _) => new BinaryGuidValue(bytes),
                (TagCode.DateTime, _) => new DateTimeValue(value.ReadInt64()),
                (TagCode.TimeSpan, _) => new TimeSpanValue(value.ReadInt64()),
                (TagCode.LitNull, _) => new BinaryValue(null),
                _ => throw new NotSupportedException(ErrorMessages.GetTypeCodeMessage().ToString()),
            };
        }
    }
}
