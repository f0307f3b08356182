using System.Collections.Generic;

namespace Cnc3D
{
    /// <summary>
    /// A value as a grouping key: two keys are equal when their values are, e.g. the material
    /// codes that TpaAlbatrosKDT groups its programs by.
    /// </summary>
    public class bn<T>
    {
        public T value;

        public bn(T value)
        {
            this.value = value;
        }

        public override bool Equals(object obj)
        {
            bn<T> other = obj as bn<T>;
            return other != null && EqualityComparer<T>.Default.Equals(value, other.value);
        }

        public override int GetHashCode()
        {
            return value == null ? 0 : EqualityComparer<T>.Default.GetHashCode(value);
        }
    }
}
