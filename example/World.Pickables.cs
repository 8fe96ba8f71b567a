/*
 * Defines the items that lie loose in the world and places them. Stone, flint and a hatchet each
 * get a pickable prefab, and stone and flint also carry that prefab in their item data.
 * AddPickableItems runs during project setup, after Stone is registered. BuildPickables later
 * places copies and keeps Objects pointing at whatever pickable currently stands on each named
 * place.
 */
using System.Collections.Generic;
using AK.Wwise;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Time.Logic;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Items.Data;
using UnityEngine;
using static Example.Serialized;

namespace Example
{
    public partial class World
    {
        /// <summary>
        /// Set while the project is built, then reused by BuildPickables and by the save config's
        /// prefab list in BuildTrees.
        /// </summary>
        private GameObject _stonesPrefab;
        private GameObject _flintPrefab;
        private GameObject _hatchetPrefab;

        /// <summary>Stones and flint lie in the world as prefabs of their own; a hatchet too.</summary>
        private void AddPickableItems()
        {
            var stone = Item("Stone");
            _stonesPrefab = PickablePrefab("Stones", stone, 1, 3);
            // The replacement data keeps the name Stone, so later Item lookups by name still find
            // this scheme.
            Set(stone, "_data", Make<PrefabItemData>("_name", "Stone", "_icon", stone.Data.Icon, "_prefab", _stonesPrefab));
            var flint = Scheme<ItemSchemeSO>("Flint", 40);
            _flintPrefab = PickablePrefab("Flint", flint, 1, 1);
            Set(flint, "_data", Make<PrefabItemData>("_name", "Flint", "_icon", flint.Data.Icon, "_prefab", _flintPrefab));
            var hatchet = Tool("Hatchet", 41, ToolData.Tier.Stone, _axes);
            _hatchetPrefab = PickablePrefab("Hatchet", hatchet, 1, 1);
            // Stone is already in the list; only the new flint and hatchet schemes are added.
            _items.AddRange(new[] { flint, hatchet });
        }

        /// <summary>
        /// Called after AddPickableItems, since Item("Flint") finds nothing before that; the second
        /// group picks at random between flint and stone.
        /// </summary>
        private PickablesRenewalGroupSO[] RenewalGroups() => new[]
        {
            Make<PickablesRenewalGroupSO>("Stones", "_itemSchemes", new[] { Item("Stone") }, "_timeReference", Make<TimeReference>("_ticks", 3)),
            Make<PickablesRenewalGroupSO>("Flint or Stones", "_itemSchemes", new[] { Item("Flint") }, "_timeReference", Make<TimeReference>("_ticks", 5),
                "_isRandom", true, "_randomSchemes", new[] { Item("Flint"), Item("Stone") }),
        };

        // Stones, flint and a hatchet to pick up near the start, and stones in a far chunk.
        private void BuildPickables()
        {

            var places = new Dictionary<string, Vector3>
            {
                ["stones"] = new Vector3(-8f, 0f, 12f), ["flint"] = new Vector3(-12f, 0f, 12f), ["distant-stones"] = new Vector3(70f, 0f, 70f),
            };
            foreach (var place in places)
                Objects[place.Key] = Placed(place.Key, place.Key == "flint" ? _flintPrefab : _stonesPrefab, place.Value);
            // The hatchet is not among the tracked places, so its entry stays the copy placed
            // here.
            Objects["hatchet"] = Placed("hatchet", _hatchetPrefab, new Vector3(-10f, 0f, 16f));

            // The player sees what lies at a place now: a renewed pickable takes its place's name.
            ProjectContainer.Current.GetElement<ITimeProjectManager>().OnCustomTick += () =>
            {
                foreach (var installer in Object.FindObjectsOfType<PickableObjectInstaller>())
                {
                    foreach (var place in places)
                    {
                        // Matching is by position: a renewed pickable spawned on a place's spot
                        // replaces that place's entry, so look finds the new object.
                        if (installer.transform.position == place.Value)
                            Objects[place.Key] = installer.gameObject;
                    }
                }
            };
        }

        // A placed pickable gets its guid before it wakes.
        private static GameObject Placed(string p_guid, GameObject p_prefab, Vector3 p_position)
        {
            // A copy takes its prefab's active state, so the prefab is switched off for the
            // instantiate and back on after; the copy stays inactive until its guid is set, and
            // the guid is given explicitly because the copy's name gains a (Clone) suffix.
            p_prefab.SetActive(false);
            var copy = Object.Instantiate(p_prefab, p_position, Quaternion.identity);
            p_prefab.SetActive(true);
            Guid(copy, p_guid);
            copy.SetActive(true);
            return copy;
        }

        private static GameObject PickablePrefab(string p_name, ItemSchemeSO p_scheme, int p_minimum, int p_maximum)
        {
            var prefab = Prefab(p_name);
            prefab.AddComponent<ObjectInstaller>();
            Set(prefab.AddComponent<PickableObjectInstaller>(), "_data", Make<PickableObjectData>("_itemScheme", p_scheme,
                "_amountRange", new Vector2Int(p_minimum, p_maximum), "_pickableSwitch", Make<Switch>("_name", p_name)));
            // A 0.6 by 0.3 by 0.6 box centred 0.15 up rests on the pivot.
            Box(prefab, new Vector3(0f, 0.15f, 0f), new Vector3(0.6f, 0.3f, 0.6f));
            return prefab;
        }
    }
}
