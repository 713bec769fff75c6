namespace Codec {
    /// <summary>Ux 요소 포멧의 최상위 클래스</summary>
    public partial class DataElement {
        /// <summary>
        /// Public mutable field rather than a property; any caller can set or clear it.
        /// </summary>
        public bool Changed;

        public TagInfo TagUse { get; protected set; }
        public bool IsSignature { get; protected set; }
        public bool IsSignData { get; protected set; }
        public bool IsSection { get; protected set; }
        public bool IsNode { get; protected set; }

        public ValueBase Key { get; set; }
        public ValueBase Value { get; set; }
        /// <summary>
        /// Starts as an empty list, never null, so children can be added without a null check.
        /// </summary>
        public System.Collections.Generic.List<DataElement> Elements { get; set; } = new();

        /// <summary>
        /// Elements are nullable by default; only code in this assembly can change it.
        /// </summary>
        public bool Nullable { get; internal set; } = true;

        /// <summary>엘리먼트의 키, 밸류에 대한 보이지 않는 타입 정보(UXF일때만)</summary>
        public KeyKind KeyType { get; set; } = KeyKind.Element;

        /// <summary>
        /// Position defaults to 0 when no file offset is known.
        /// </summary>
        public DataElement(long position = 0) {
            Position = position;
        }

        /// <summary>Ux 파일 상의 포지션</summary>
        public long Position { get; set; }

        /// <summary>데이터 포지션</summary>
        public long DataPosition { get; set; }

    }
}
