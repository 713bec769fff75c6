/*
 * Holds file records and their attribute byte, plus date/time and time-span values built from
 * ticks, and the size frames used while parsing.
 */
namespace Codec {
    /// <summary>
    /// Value packs the eight single-bit flags below into one byte; for example EncryptEnabled |
    /// CompressEnabled is 0b_0001_0100, which is 20.
    /// </summary>
    public class FileAttributes {
        public FileAttributes(byte value) {
            Value = value;
        }

        public const byte DecryptRequired = 0b_1000_0000;   // 쓰기보호 여부(추출방지)
        public const byte ExecutableFile = 0b_0100_0000;    // 프로그램 혹은 실행파일 여부
        public const byte FactiveData = 0b_0010_0000;       // 팩트 데이터(삭제 시 무결성 오류)
        public const byte EncryptEnabled = 0b_0001_0000;    // 내부 데이터의 암호화 여부
        public const byte Obfuscated = 0b_0000_1000;        // 내부 코드 엔트로피 파괴 여부
        public const byte CompressEnabled = 0b_0000_0100;   // 내부 데이터의 압축 여부
        public const byte SensitiveData = 0b_0000_0010;     // 개인정보, 금융정보 등의 중요정보 포함 여부
        public const byte PersonalData = 0b_0000_0001;      // 개인정보, 금융정보 등의 개인정보 포함 여부

        public byte Value { get; set; }
    }

    public class FileEntry : ValueBase {
        /// <summary>
        /// Both timestamps start at -1, not 0, until they are set.
        /// </summary>
        public long CreationTime { get; set; } = -1;
        public long UpdateTime { get; set; } = -1;

        public byte Directory { get; set; }

        public string Name { get; set; }
        public string MimeType { get; set; }
        public byte[] Permission { get; set; }
        public byte[] Compression { get; set; }
        public byte[] Encryption { get; set; }
        public byte[] Data { get; set; }

        public FileEntry() { }
        /// <summary>
        /// Info stays null when the parameterless constructor is used.
        /// </summary>
        public FileEntry(FileAttributes v) {
            Info = v;
        }

        public FileAttributes Info { get; set; }
    }

    public class DateTimeValue : ValueBase {
        public DateTimeValue() {}
        public DateTimeValue(System.DateTime datetime) { DateTime = datetime; }
        /// <summary>
        /// The long is read as ticks; values outside the DateTime tick range, such as negatives,
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTimeValue(long bytesOfDatetime) { DateTime = new System.DateTime(bytesOfDatetime); }

        public System.DateTime DateTime { get; }
    }

    public class TimeSpanValue : ValueBase {
        public TimeSpanValue() { }
        public TimeSpanValue(System.TimeSpan timeSpan) { TimeSpan = timeSpan; }
        /// <summary>
        /// The long is read as ticks, and any long is accepted, including negatives.
        /// </summary>
        public TimeSpanValue(long bytesOfTimeSpan) { TimeSpan = new System.TimeSpan(bytesOfTimeSpan); }

        public System.TimeSpan TimeSpan { get; }
    }

    public partial class StackFrame {
        private bool _unbounded;

        private int _streamInnerIndex;
        private long _size;

        /// <summary>
        /// A frame built with no arguments is unbounded, and its index and size stay 0.
        /// </summary>
        public StackFrame() {
            _unbounded = true;
        }

        /// <param name="streamInnerIndex">스트림 내 인덱스</param>
        /// <param name="size">크기</param>
        public StackFrame(int streamInnerIndex, long size) {
            _unbounded = false;

            _streamInnerIndex = streamInnerIndex;
            _size = size;
        }

        public NodeElement Node { get; internal set; }
    }
}
