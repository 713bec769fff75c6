/*
 * Matches Guid and TimeSpan exactly, but FileEntry and ValueBase together with any types derived
 * from them.
 */
using System;

namespace Codec {
    public sealed partial class TypeDetector {
        private void InspectType(Type type) {
            IsUuid = type == typeof(Guid);
            IsTimeSpan = type == typeof(TimeSpan);
            IsFile = typeof(FileEntry).IsAssignableFrom(type);
            IsUxValue = typeof(ValueBase).IsAssignableFrom(type);
        }
    }
}
