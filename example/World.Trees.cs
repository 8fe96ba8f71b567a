/*
 * Builds the trees and what a felled tree turns into: a stump, a fallen trunk and a carriable log,
 * each as a prefab, plus two standing trees that share one config. Configs and prefabs refer to
 * each other, so each prefab is made after the config it carries and is then put into the config
 * that names it. The log prefab is kept in _log for the woodcutting stump, and the prefabs spawned
 * while playing go into the save config's list.
 */
using System.Collections.Generic;
using AK.Wwise;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.LargeResources.Logic;
using UnityEngine;
using static Example.Serialized;

namespace Example
{
    public partial class World
    {
        /// <summary>
        /// Length of the log along its z axis, used for both its renderer bounds and its collider.
        /// </summary>
        public const float LogLength = 2f;

        /// <summary>
        /// The Axe and Hatchet tools, every tree group and the woodcutting stump all name this one
        /// category.
        /// </summary>
        private readonly ItemCategorySO _axes = Make<ItemCategorySO>("Axes", "_name", "Axe");

        private void BuildTrees()
        {
            const float trunkHeight = 6f;
            var stumpConfig = TreeGroup("Stump", 13, Stage(2), "_isRegenerable", false);
            var stump = Extractable<StumpInteractableInstaller>("Stump", "stump", stumpConfig, new Vector3(0.8f, 0.5f, 0.8f));

            var log = Prefab("Log");
            log.AddComponent<Renderer>().bounds = new Bounds(Vector3.zero, new Vector3(0.4f, 0.4f, LogLength));
            Box(log, Vector3.zero, new Vector3(0.4f, 0.4f, LogLength));
            log.AddComponent<Lookable>().Key = "log";
            log.AddComponent<ObjectInstaller>();
            Set(log.AddComponent<LargeResourceInteractableInstaller>(), "_type", _logType);
            _log = log;

            var fallenConfig = TreeGroup("Fallen Tree", 14, Stage(3), "_isRegenerable", false, "_logPrefab", log, "_logsSubtraction", 1);
            var fallenTree = Extractable<FallenTreeInteractableInstaller>("Fallen Tree", "fallen", fallenConfig,
                new Vector3(0.5f, trunkHeight, 0.5f));
            fallenTree.AddComponent<Rigidbody>();
            // Child 0 is the Model made by Extractable; its bounds match the 6-unit trunk
            // collider, centred at half height.
            fallenTree.transform.GetChild(0).gameObject.AddComponent<Renderer>().bounds =
                new Bounds(new Vector3(0f, trunkHeight / 2f, 0f), new Vector3(0.5f, trunkHeight, 0.5f));
            // The fallen tree prefab needed this config first, so the config's own prefab
            // reference is filled in only now.
            Set(fallenConfig, "_fallenTreePrefab", fallenTree);

            // The standing tree has one stage of durability 3 that drops 2 to 3 Wood, refers to
            // the fallen tree, stump and log prefabs, and regenerates after two hours.
            var treeConfig = TreeGroup("Tree", 12, Stage(3, Loot("Wood", 2, 3)), "_regenerationTime", Make<TimeReference>("_hours", 2),
                "_fallenTreePrefab", fallenTree, "_stumpPrefab", stump, "_logPrefab", log,
                "_fallRange", new Vector2Int(80, 90), "_logsSubtraction", 1);
            Deposit<TreeInteractableInstaller>("tree", new Vector3(-6f, 0f, 0f), treeConfig, 1);
            // Only the first tree is scaled, so the two trees differ in size while sharing one
            // config.
            Objects["tree"].transform.localScale = Vector3.one * 1.2f;
            // Lists the prefabs this world spawns while playing, including the pickable prefabs
            // from World.Pickables.cs.
            Set(_saveConfig, "_prefabs", new List<GameObject> { stump, fallenTree, log, _stonesPrefab, _flintPrefab, _hatchetPrefab });
            Deposit<TreeInteractableInstaller>("pine", new Vector3(-14f, 0f, 0f), treeConfig, 1);
        }

        /// <summary>
        /// Every tree group requires an axe-category tool in the hand slot at Iron tier and gets
        /// its own extraction type; the pairs in p_fieldValues are applied after these defaults, so
        /// they add fields or override them.
        /// </summary>
        private TreeExtractionGroupConfigSO TreeGroup(string p_name, uint p_id, ExtractionGroupConfigSO.ExtractionStageData p_stage,
            params object[] p_fieldValues) =>
            Fill(Make<TreeExtractionGroupConfigSO>(p_name, "_elementID", (UintID)p_id, "_type", Make<ExtractionTypeSO>(p_name),
                "_resourceImage", Sprite.Create("Wood"), "_stages", new[] { p_stage }, "_requireTool", true, "_toolCategory", _axes, "_toolSlot", _hand,
                "_requiredTier", ToolData.Tier.Iron, "_depositSwitch", Make<Switch>("_name", "Wood")), p_fieldValues);

        // A spawnable extractable prefab: one stage model, a box collider standing on its pivot.
        private static GameObject Extractable<TInstaller>(string p_name, string p_key, ExtractionGroupConfigSO p_config, Vector3 p_size)
            where TInstaller : ObjectContainerInstaller
        {
            // The prefab's single stage is its Model child, and the box is raised by half its
            // height so it stands on the pivot: the 6-high trunk is centred at y 3.
            var prefab = Prefab(p_name);
            var model = new GameObject("Model");
            model.transform.SetParent(prefab.transform, false);
            prefab.AddComponent<ObjectInstaller>();
            Set(Set(prefab.AddComponent<TInstaller>(), "Config", p_config), "StagesObjects",
                new List<ExtractionStageObject> { Make<ExtractionStageObject>("_reference", model) });
            Box(prefab, new Vector3(0f, p_size.y / 2f, 0f), p_size);
            // The key lets look find spawned copies, which have no entry in Objects.
            prefab.AddComponent<Lookable>().Key = p_key;
            return prefab;
        }

        /// <summary>Names an object spawned at run time for `look`.</summary>
        public class Lookable : MonoBehaviour
        {
            /// <summary>
            /// Compared by World.Find with the name given to look.
            /// </summary>
            public string Key;
        }
    }
}
