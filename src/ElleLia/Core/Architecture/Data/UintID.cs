/*
 * Serializable wrapper of a uint used as a database element ID. Equality, hashing and text all go
 * through the single wrapped value.
 */
using System;
using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// ID of a database element.
    /// </summary>
    [Serializable]
    public struct UintID : IEquatable<UintID>
    {
        [SerializeField]
        private uint _value;

        public UintID(uint p_value)
        {
            _value = p_value;
        }

        public uint Value => _value;

        /// <summary>
        /// Lets a uint be passed where a UintID is expected, for example as the argument of
        /// GetElementByID.
        /// </summary>
        public static implicit operator UintID(uint p_value)
        {
            return new UintID(p_value);
        }

        public static bool operator ==(UintID p_left, UintID p_right)
        {
            return p_left._value == p_right._value;
        }

        public static bool operator !=(UintID p_left, UintID p_right)
        {
            return p_left._value != p_right._value;
        }

        public bool Equals(UintID p_other)
        {
            return _value == p_other._value;
        }

        public override bool Equals(object p_other)
        {
            return p_other is UintID other && Equals(other);
        }

        /// <summary>
        /// The hash agrees with Equals, so IDs work as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        /// <summary>
        /// Prints just the number, as seen in the KeyNotFoundException messages of the database
        /// lookups.
        /// </summary>
        public override string ToString()
        {
            return _value.ToString();
        }
    }
}
