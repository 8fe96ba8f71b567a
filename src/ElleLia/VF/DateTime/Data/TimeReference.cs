using System;
using UnityEngine;

namespace ElleLia.VF.DateTime.Data
{
    /// <summary>
    /// A span of time, in game days, hours and minutes or in custom ticks.
    /// </summary>
    [Serializable]
    public class TimeReference
    {
        [SerializeField, Min(0)]
        private int _days;
        [SerializeField, Min(0)]
        private int _hours;
        [SerializeField, Min(0)]
        private int _minutes;
        [SerializeField, Min(0)]
        private int _ticks;

        public ulong TotalMinutes => (ulong)_days * 1440 + (ulong)_hours * 60 + (ulong)_minutes;
        public int Ticks => _ticks;
    }
}
