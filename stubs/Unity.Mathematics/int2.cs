// Stand-in for Unity.Mathematics.int2: the Mathematics package is not available here.
using System;

namespace Unity.Mathematics
{
    /// <summary>
    /// Has none of the real int2's component-wise operators or conversions.
    /// </summary>
    public struct int2 : IEquatable<int2>
    {
        public int x;
        public int y;

        public int2(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public bool Equals(int2 rhs) => x == rhs.x && y == rhs.y;

        public override bool Equals(object o) => o is int2 other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(x, y);
    }
}
