/*
 * Closed interval over any comparable type, with both ends included. IsValid requires that Minimum
 * is not above Maximum. IsInsideRange and ContainsRange are mirror-image checks, and both return
 * false when either range is inverted.
 */
using System;

namespace Scanner.Device.Series92
{
    public class Range<T> where T : IComparable<T>
    {        
        public Range(T min, T max)
        {
            this.Minimum = min;
            this.Maximum = max;
        }
        
        public T Minimum { get; set; }
        
        public T Maximum { get; set; }

        public override string ToString()
        {
            return string.Format("[{0} - {1}]", this.Minimum, this.Maximum);
        }

        public bool IsValid()
        {
            return this.Minimum.CompareTo(this.Maximum) <= 0;
        }

        public bool ContainsValue(T value)
        {
            // Both ends are included, so [1 - 5] contains 1 and 5 but not 6.
            return (Minimum.CompareTo(value) <= 0) && (value.CompareTo(Maximum) <= 0);
        }

        public bool IsInsideRange(Range<T> range)
        {
            return this.IsValid() && range.IsValid() && range.ContainsValue(this.Minimum) && range.ContainsValue(this.Maximum);
        }

        public bool ContainsRange(Range<T> range)
        {
            return this.IsValid() && range.IsValid() && this.ContainsValue(range.Minimum) && this.ContainsValue(range.Maximum);
        }
    }
}
