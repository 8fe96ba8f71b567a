/*
 * Builds the woodcutting stump's scene objects: a resting log child, three piece children and a
 * piece prefab, wired into its cutting data. It needs _log from BuildTrees and the shared axe
 * category and hand slot, so it runs after the trees.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.LargeResources.Data;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.VFX;
using static Example.Serialized;

namespace Example
{
    /// <summary>
    /// The woodcutting stump: a carried log is placed on it, taken back or split into three pieces.
    /// </summary>
    public partial class World
    {
        /// <summary>
        /// The same type goes to the log prefab's large resource installer, the cutting data and
        /// the quest's woodcutting node.
        /// </summary>
        private readonly LargeResourceTypeSO _logType = Make<LargeResourceTypeSO>("Log", "_name", "Log");
        private GameObject _log;

        private void BuildWoodcutting()
        {
            var stump = Inactive("woodcutting");
            stump.transform.position = new Vector3(-3f, 0f, -6f);
            var log = Child(stump, "Log", new Vector3(0f, 1f, 0f), Quaternion.identity);
            var pieces = new GameObject[3];
            for (var index = 0; index < pieces.Length; index++)
                pieces[index] = Child(stump, $"Piece {index + 1}", new Vector3(0.15f * (index - 1), 1f, 0f), Quaternion.Euler(0f, 0f, -30f * (index - 1)));
            var piece = Prefab("Log Piece");
            piece.AddComponent<Rigidbody>();

            LocalizationSettings.StringDatabase.AddTable("Woodcutting", new Dictionary<string, string> { ["stump"] = "Woodcutting Stump" });
            // The log shown on the stump is the child object, while _log is the prefab of the log
            // the player carries.
            var cutting = Make<WoodcuttingObjectData>("_mainObject", log, "_mainObjectType", _logType, "_mainObjectPrefab", _log,
                "_elementPrefab", piece, "_elements", pieces);
            var data = Make<WoodcuttingStumpObjectData>("_cuttingDatas", new[] { cutting }, "_name", new LocalizedString("Woodcutting", "stump"),
                "_animationSetElement", Action("Split", 1f), "_toolCategory", _axes, "_toolSlot", _hand,
                "_hitVfx", Child(stump, "Split Dust", Vector3.up, Quaternion.identity).AddComponent<VisualEffect>(), "_hitSfx", Sound("Wood_Split"));
            stump.AddComponent<ObjectInstaller>();
            Set(stump.AddComponent<WoodcuttingStumpObjectInstaller>(), "_data", data);
            Box(stump, new Vector3(0f, 0.4f, 0f), new Vector3(1f, 0.8f, 1f));
            Guid(stump);
            stump.SetActive(true);
            Objects["woodcutting"] = stump;
        }

        private static GameObject Child(GameObject p_parent, string p_name, Vector3 p_position, Quaternion p_rotation)
        {
            var child = new GameObject(p_name);
            // Parented without keeping the world position, so the given position and rotation are
            // relative to the parent.
            child.transform.SetParent(p_parent.transform, false);
            child.transform.localPosition = p_position;
            child.transform.localRotation = p_rotation;
            return child;
        }
    }
}
