/*
 * Tracks picked-up pickables waiting to be respawned. Add records the scheme, position, rotation
 * and renewal group of a picked object, with a countdown taken from the group. Each Tick
 * decrements every countdown and raises OnDataTimedOut for each entry that reaches zero, then
 * drops those entries.
 */
using System;
using System.Collections.Generic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public class PickableRenewalController
    {
        private readonly PickablesRenewalDatabaseSO _database;

        private readonly List<Data> _datas = new List<Data>();
        private readonly List<int> _datasToRemove = new List<int>();

        internal event Action<Data> OnDataTimedOut;

        public PickableRenewalController(PickablesRenewalDatabaseSO p_database)
        {
            _database = p_database;
        }

        internal void Tick()
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                var data = _datas[i];

                // Timers count ticks, not seconds. A group time of 3 times out on the third Tick
                // after Add.
                data.Timer--;
                if (data.Timer <= 0)
                {
                    // Indices are collected in ascending order during the scan and removed
                    // afterward, so the loop's indexing stays valid.
                    _datasToRemove.Add(i);

                    // Handlers run while the entry is still in the list. They should not add or
                    // remove entries during Tick.
                    OnDataTimedOut?.Invoke(data);
                }
            }

            // Removal runs from the highest index down, so each RemoveAt leaves the lower indices
            // still to be removed unchanged.
            for (int i = _datasToRemove.Count - 1; i >= 0; i--)
                _datas.RemoveAt(_datasToRemove[i]);

            if (_datasToRemove.Count > 0)
                _datasToRemove.Clear();
        }

        internal void Add(IPickableObjectManager p_pickableManager)
        {
            // Objects flagged to be destroyed after pickup, and schemes with no renewal group, are
            // never respawned.
            if (p_pickableManager.ForceDestroyAfterPickup)
                return;

            var group = _database.GetElemenetByScheme(p_pickableManager.ItemScheme);

            if (group == null)
                return;

            var transform = p_pickableManager.Container.GameObject.transform;

            var data = new Data
            {
                Group = group,
                ItemScheme = p_pickableManager.ItemScheme,
                Position = transform.position,
                Rotation = transform.rotation.eulerAngles,
                Timer = group.Time
            };

            _datas.Add(data);
        }

        internal class Data
        {
            public PickablesRenewalGroupSO Group { get; internal set; }
            public ItemSchemeSO ItemScheme { get; internal set; }
            public Vector3 Position { get; internal set; }
            public Vector3 Rotation { get; internal set; }
            public int Timer { get; internal set; }
        }
    }
}
