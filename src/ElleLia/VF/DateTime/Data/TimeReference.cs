using System;
using UnityEngine;

namespace ElleLia.VF.DateTime.Data
{
    /// <summary>
    /// A span of time, in game minutes or in custom ticks.
    /// </summary>
    [Serializable]
    public class TimeReference
    {
        [SerializeField]
        private ulong _totalMinutes;
        [SerializeField, Min(0)]
        private int _ticks;

        public ulong TotalMinutes => _totalMinutes;
        public int Ticks => _ticks;
    }
}
