/*
 * Builds a whole playable scene in code: project databases and installers, scene installers, the
 * player and the world objects, and last the quest that refers to them. Assets come from Make,
 * which creates a ScriptableObject or a plain value and fills its private fields by name through
 * Serialized.Set. Scene objects are created inactive, given components and fields, then activated,
 * because Unity runs Awake when an object first becomes active. Build fixes the order the parts
 * depend on, and Objects with Find gives Host.Look its targets.
 */
using System.Collections.Generic;
using System.Linq;
using AK.Wwise;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Animator.Logic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Audio.Logic;
using ElleLia.Core.Detection.Logic;
using ElleLia.Core.Effects.Logic;
using ElleLia.Core.Identification.Logic;
using ElleLia.Core.Time.Logic;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Interaction;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Interaction.Presentation;
using ElleLia.VF.Save.Data;
using ElleLia.VF.Save.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.LargeResources.Logic;
using ElleLia.VF.Settlement.Logic;
using ElleLia.VF.Terrain.Chunks.Logic;
using UnityEngine;
using UnityEngine.InputSystem;
using Zenject;
using static Example.Serialized;

namespace Example
{
    /// <summary>
    /// The content a scene and its assets would hold, created in the order Unity wakes a scene:
    /// project, scene, player, then the world objects.
    /// </summary>
    public partial class World
    {
        /// <summary>
        /// One engine step of 1/32 s, that is 0.03125 seconds; Host turns all waiting into whole
        /// steps of this length.
        /// </summary>
        public const float FrameTime = 1f / 32f;
        /// <summary>
        /// Build names layer 8 Terrain, and the ground is put on it.
        /// </summary>
        public const int TerrainLayer = 8;
        /// <summary>
        /// How far from its target Host.Look places the player.
        /// </summary>
        public const float LookDistance = 1.5f;

        public GameObject Player { get; private set; }
        public Transform View { get; private set; }
        /// <summary>
        /// Named placed objects for look; an entry can be replaced by a renewed pickable or point
        /// at a destroyed object, which Find checks.
        /// </summary>
        public Dictionary<string, GameObject> Objects { get; } = new Dictionary<string, GameObject>();

        // Assets shared by the project, the scene and the objects.
        private readonly AnimationEventDefinitionSO _actionEvent = Make<AnimationEventDefinitionSO>("Action", "_name", "Action");
        /// <summary>
        /// The one slot used as the hand: the player's equipment slots and every tool requirement
        /// point to it.
        /// </summary>
        private readonly EquipmentSlotDefinitionSO _hand = Make<EquipmentSlotDefinitionSO>("Hand");
        private readonly ItemCategorySO _pickaxes = Make<ItemCategorySO>("Pickaxes", "_name", "Pickaxe");
        /// <summary>
        /// Filled in BuildProject and copied into the items database there; Item searches it by
        /// item name.
        /// </summary>
        private readonly List<ItemSchemeSO> _items = new List<ItemSchemeSO>();
        /// <summary>
        /// Copied into the interactions database in BuildProject, and searched by name when the
        /// well is built.
        /// </summary>
        private readonly List<InteractionDefinitionSO> _interactions = new List<InteractionDefinitionSO>();
        /// <summary>
        /// The same asset goes to the Save scene installer in BuildScene and gets its prefab list
        /// in BuildTrees.
        /// </summary>
        private readonly SaveSceneConfigSO _saveConfig = Make<SaveSceneConfigSO>("Save Config");

        public static World Build()
        {
            // Clears the previous scene first, since Host builds a new world when a save is
            // loaded.
            Engine.UnloadScene();
            LayerMask.SetLayerName(TerrainLayer, "Terrain");
            var world = new World();
            // The order matters: the project registers the items and interactions everything after
            // looks up, the trees make the log prefab woodcutting needs, and the quests read the
            // rock's config, so they come last.
            world.BuildProject();
            world.BuildScene();
            world.BuildPlayer();
            world.BuildGround();
            world.BuildRock();
            world.BuildBush();
            world.BuildTrees();
            world.BuildPickables();
            world.BuildWater();
            world.BuildWoodcutting();
            world.BuildQuests();
            return world;
        }

        /// <summary>The placed object of that name, else the nearest spawned one.</summary>
        public GameObject Find(string p_name)
        {
            // Unity's null check also holds for a destroyed object, so a picked-up pickable falls
            // through to the search; among Lookables with that key the nearest by squared distance
            // wins, and null comes back when none matches.
            if (Objects.TryGetValue(p_name, out var placed) && placed != null)
                return placed;
            return Object.FindObjectsOfType<Lookable>().Where(p_lookable => p_lookable.Key == p_name)
                .OrderBy(p_lookable => (p_lookable.transform.position - Player.transform.position).sqrMagnitude).FirstOrDefault()?.gameObject;
        }

        /// <summary>
        /// Returns the first scheme whose data name matches exactly, or null when no scheme has
        /// that name yet, which is why the order of registration matters.
        /// </summary>
        public ItemSchemeSO Item(string p_name) => _items.Find(p_item => p_item.Data.Name == p_name);

        private void BuildProject()
        {
            _items.Add(Tool("Stone Pickaxe", 1, ToolData.Tier.Stone, _pickaxes));
            _items.Add(Tool("Iron Pickaxe", 2, ToolData.Tier.Iron, _pickaxes));
            _items.Add(Scheme<ItemSchemeSO>("Stone", 3));
            _items.Add(Scheme<ItemSchemeSO>("Berries", 4));
            AddWaterItems();
            AddPickableItems();

            // Each key has a press action and a separate hold action, so pressing that key through
            // Host matches both actions when both are enabled.
            var interact = new InputAction("Interact", "<Keyboard>/e");
            var interactHold = new InputAction("Interact Hold", "<Keyboard>/e");
            var secondary = new InputAction("Secondary", "<Keyboard>/f");
            var secondaryHold = new InputAction("Secondary Hold", "<Keyboard>/f");
            // E.g. Water has two one-second holds, on E and on F, with the texts Drink and Fill
            // waterskin, while Collectable takes a press and a hold on the same key.
            Interaction(458752, "Pickable", new[] { "Pick up" }, Press(interact));
            Interaction(458755, "FallenTree", new[] { "Chop" }, Press(interact));
            Interaction(458756, "SmallTreeStump", new[] { "Clear" }, Press(interact));
            Interaction(458757, "SmallTree", new[] { "Fell" }, Press(interact));
            Interaction(458758, "Minable", new[] { "Mine" }, Press(interact));
            Interaction(458759, "Collectable", new[] { "Gather", "to gather", "Hold" }, Press(interact), Hold(interactHold, 1f));
            Interaction(458772, "WoodcuttingStump", new[] { "Place or take the log", "Split" }, Press(interact), Press(secondary));
            Interaction(458780, "Water", new[] { "Drink", "Fill waterskin" }, Hold(interactHold, 1f), Hold(secondaryHold, 1f));
            Interaction((uint)WindlassWellInteractions.Use, "WindlassWell", new[] { "Draw water" }, Press(interact));
            Interaction(458782, "LargeResource", new[] { "Carry" }, Press(interact));

            // The databases take array copies of the lists, so items or interactions added after
            // this point are not in them.
            var itemsDatabase = Make<ItemsDatabaseSO>("Items");
            itemsDatabase.Elements = _items.ToArray();
            var interactionsDatabase = Make<InteractionsDatabaseSO>("Interactions");
            interactionsDatabase.Elements = _interactions.ToArray();
            var renewals = Make<PickablesRenewalDatabaseSO>("Renewals");
            renewals.Elements = RenewalGroups();

            var databases = new List<ScriptableObject> { itemsDatabase, interactionsDatabase, renewals, EffectsDatabase() };
            // The time config sets a custom tick every second, and BuildPickables listens to that
            // tick; the animation config gets the shared action event as its default.
            var installers = new List<ScriptableObjectInstaller>
            {
                Make<TimeProjectInstaller>("Time", "_config", Make<TimeProjectConfigSO>("Time Config", "_customTickSeconds", 1f)),
                Make<AnimationProjectInstaller>("Animation", "_config", Make<AnimationProjectConfigSO>("Animation Config", "_defaultActionEvent", _actionEvent)),
            };
            // Fields are set while the object is inactive, so its installer sees them when it
            // wakes on activation.
            var project = Inactive("Project");
            Set(Set(project.AddComponent<ProjectInstaller>(), "_databases", databases), "_installers", installers);
            project.SetActive(true);
        }

        private void BuildScene()
        {
            // Ten chunks of 20 starting at -100 span -100 to 100 on x and z, the same area as the
            // 200-unit ground.
            var chunksConfig = Make<ChunksSceneConfigSO>("Chunks Config", "_origin", new Vector3(-100f, 0f, -100f), "_chunkSize", 20f,
                "_chunksCount", new Vector2Int(10, 10), "_activeRadius", 1);
            // The extraction config receives the shared efficiency effect, the same asset dirty
            // water applies.
            var extractionConfig = Make<ExtractionSceneConfigSO>("Extraction Config", "_collectAnimationDefinition", Action("Collect", 1f),
                "_extractEvent", Sound("Extract"), "_destroyEvent", Sound("Deposit_Destroyed"), "_pickEvent", Sound("Pick"), "_extractionEfficiencyEffectDef", _efficiency);
            var interactionConfig = Make<InteractionSceneConfigSO>("Interaction Config", "_interactionAnimDefinition", Action("Strike", 1f));

            // Save gets the shared _saveConfig, whose prefab list is filled later in BuildTrees.
            var installers = new List<ScriptableObjectInstaller>
            {
                Make<AudioSceneInstaller>("Audio"),
                Make<EffectsSceneInstaller>("Effects"),
                Make<ChunksSceneInstaller>("Chunks", "_config", chunksConfig),
                Make<DetectionSceneInstaller>("Detection"),
                Make<GuidSceneInstaller>("Guids"),
                Make<DateTimeSceneInstaller>("Date Time", "_config", Make<DateTimeSceneConfigSO>("Date Time Config", "_gameMinutesPerSecond", 1f)),
                Make<InteractionSceneInstaller>("Interaction", "_config", interactionConfig),
                Make<InteractionPromptSceneInstaller>("Prompts"),
                Make<ExtractionSceneInstaller>("Extraction", "_config", extractionConfig),
                Make<SaveSceneInstaller>("Save", "_config", _saveConfig),
                Make<PickableSceneInstaller>("Pickables", "_config", Make<PickableSceneConfigSO>("Pickables Config", "_pickUpEvent", Sound("Pick_Up"))),
            };
            // Activated only after its installer list is set, as with the project.
            var scene = Inactive("Scene");
            Set(scene.AddComponent<SceneInstaller>(), "_installers", installers);
            scene.SetActive(true);
        }

        private void BuildPlayer()
        {
            // The player stays inactive while its installers are added and configured, and stands
            // at the origin.
            Player = Inactive("Player");
            Player.AddComponent<ObjectInstaller>();
            Player.AddComponent<PlayerInstaller>();
            Player.AddComponent<AnimatorObjectInstaller>();
            Player.AddComponent<InteractionPlayerInstaller>();
            // Ten inventory slots, starting with both pickaxes, the axe and the waterskin;
            // BuildProject must already have registered these names.
            Set(Player.AddComponent<InventoryObjectInstaller>(), "_slotsCount", 10);
            Set(Player.GetComponent<InventoryObjectInstaller>(), "_startingItems", new[]
            {
                Make<InventoryStartingItem>("_scheme", Item("Stone Pickaxe")), Make<InventoryStartingItem>("_scheme", Item("Iron Pickaxe")),
                Make<InventoryStartingItem>("_scheme", Item("Axe")), Make<InventoryStartingItem>("_scheme", Item("Waterskin")),
            });
            // The single hand slot is both the only equipment slot and the hand slot, and
            // equipping plays a 0.5-second animation.
            Set(Player.AddComponent<EquipmentObjectInstaller>(), "_slotDefinitions", new[] { _hand });
            Set(Player.GetComponent<EquipmentObjectInstaller>(), "_handSlot", _hand);
            Set(Player.GetComponent<EquipmentObjectInstaller>(), "_equipAnimation", Action("Equip", 0.5f));
            Player.AddComponent<LargeResourceObjectInstaller>();
            Player.AddComponent<WorkStationUserPlayerInstaller>();
            Quests(Player);
            // The view sits 1.6 units above the player's feet; Host.Look aims it at targets.
            View = new GameObject("View").transform;
            View.SetParent(Player.transform, false);
            View.localPosition = new Vector3(0f, 1.6f, 0f);
            Player.SetActive(true);
        }

        private void BuildGround()
        {
            // A 200 by 1 by 200 box centred at y -0.5 puts the ground's top at y 0, where the
            // objects' pivots stand.
            var ground = new GameObject("Ground") { layer = TerrainLayer };
            Box(ground, new Vector3(0f, -0.5f, 0f), new Vector3(200f, 1f, 200f));
        }

        private void BuildRock()
        {
            // Stone-tier pickaxes get 10 hit points and Iron-tier ones 25.
            var tiers = Make<ExtractionToolTiersConfigSO>("Pickaxe Tiers", "_itemCategory", _pickaxes, "_data", new List<ExtractionToolTierInfluence>
            {
                Tier(ToolData.Tier.Stone, 10), Tier(ToolData.Tier.Iron, 25),
            });
            // Each call makes its own config: two stages of durability 50 that drop 2 to 3 stones
            // and then exactly 3, requiring an Iron-tier pickaxe in the hand.
            ExtractionGroupConfigSO Rocks(string p_name, uint p_id) => Group(p_name, p_id, "Stone", new[] { Stage(50, Loot("Stone", 2, 3)), Stage(50, Loot("Stone", 3, 3)) },
                "_requireTool", true, "_toolCategory", _pickaxes, "_toolSlot", _hand, "_toolTiersConfig", tiers, "_requiredTier", ToolData.Tier.Iron,
                "_extractionVfx", Prefab("Rock Dust"), "_vfxSpawnType", SpawnType.HitPoint, "_depositSwitch", Make<Switch>("_name", "Stone"));
            Deposit<MineableInteractableInstaller>("rock", new Vector3(0f, 0f, 6f), Rocks("Rock", 10), 2);
            // The boulder's guid is its name, boulder, which the quest's guid node names.
            Deposit<MineableInteractableInstaller>("boulder", new Vector3(12f, 0f, -6f), Rocks("Boulder", 15), 2);
        }

        private void BuildBush()
        {
            // The bush has no tool requirement: one stage of durability 1 that drops 2 to 4
            // berries.
            var config = Group("Bush", 11, "Berries", new[] { Stage(1, Loot("Berries", 2, 4)) }, "_depositSwitch", Make<Switch>("_name", "Bush"));
            Deposit<CollectableInteractableInstaller>("bush", new Vector3(6f, 0f, 0f), config, 1);
        }

        /// <summary>A deposit: its stage models under one child, as its prefab would hold them.</summary>
        private void Deposit<TInstaller>(string p_name, Vector3 p_position, ExtractionGroupConfigSO p_config, int p_stages)
            where TInstaller : ObjectContainerInstaller
        {
            // Built inactive, with p_stages hidden stage children under one Model; e.g. a rock
            // with 2 gets Stage 1 and Stage 2.
            var deposit = Inactive(p_name);
            deposit.transform.position = p_position;
            var model = new GameObject("Model");
            model.transform.SetParent(deposit.transform, false);
            var stages = new List<ExtractionStageObject>();
            for (var index = 0; index < p_stages; index++)
            {
                var stage = new GameObject($"Stage {index + 1}");
                stage.transform.SetParent(model.transform, false);
                stage.SetActive(false);
                stages.Add(Make<ExtractionStageObject>("_reference", stage));
            }
            deposit.AddComponent<ObjectInstaller>();
            // The guid is the deposit's name, e.g. rock.
            Guid(deposit);
            Set(Set(deposit.AddComponent<TInstaller>(), "Config", p_config), "StagesObjects", stages);
            // A 1.2-unit cube resting on the pivot.
            Box(deposit, new Vector3(0f, 0.6f, 0f), new Vector3(1.2f, 1.2f, 1.2f));
            deposit.SetActive(true);
            // Registered under the name look takes; a second deposit with the same name would
            // replace the entry.
            Objects[p_name] = deposit;
        }

        private ExtractionGroupConfigSO Group(string p_name, uint p_id, string p_resource, ExtractionGroupConfigSO.ExtractionStageData[] p_stages,
            params object[] p_fieldValues)
        {
            // Defaults: the group's own extraction type, an icon named after the resource and
            // regeneration after two hours; Fill applies p_fieldValues afterwards, so they
            // override these.
            var config = Make<ExtractionGroupConfigSO>(p_name, "_elementID", (UintID)p_id, "_type", Make<ExtractionTypeSO>(p_name),
                "_resourceImage", Sprite.Create(p_resource), "_stages", p_stages,
                "_regenerationTime", Make<TimeReference>("_hours", 2));
            return Fill(config, p_fieldValues);
        }

        private static ExtractionGroupConfigSO.ExtractionStageData Stage(int p_durability, params LootData[] p_loot) =>
            Make<ExtractionGroupConfigSO.ExtractionStageData>("_maxDurability", p_durability, "_extractionLoot", p_loot);

        private LootData Loot(string p_item, float p_min, float p_max) => Make<LootData>("_item",
            Make<LootItem>("_itemReference", Make<ItemReference>("_itemScheme", Item(p_item))), "_minAmount", p_min, "_maxAmount", p_max);

        private static ExtractionToolTierInfluence Tier(ToolData.Tier p_tier, int p_hitPoints) =>
            (ExtractionToolTierInfluence)Set<object>(new ExtractionToolTierInfluence(p_tier), "_hitPoints", p_hitPoints);

        private static T Scheme<T>(string p_name, uint p_id, params object[] p_fieldValues) where T : ItemSchemeSO =>
            Fill(Make<T>(p_name, "_elementID", (UintID)p_id, "_data", Make<ItemData>("_name", p_name, "_icon", Sprite.Create(p_name))), p_fieldValues);

        private static ToolSchemeSO Tool(string p_name, uint p_id, ToolData.Tier p_tier, ItemCategorySO p_category) =>
            Scheme<ToolSchemeSO>(p_name, p_id, "_toolData", Make<ToolData>("_toolTier", p_tier, "_category", p_category, "_durabilityType", DurabilityType.Relative));

        private void Interaction(uint p_id, string p_name, string[] p_texts, params InteractionInputDefinition[] p_inputs) =>
            _interactions.Add(Make<InteractionDefinitionSO>(p_name, "_elementID", (UintID)p_id, "_inputs", p_inputs, "_texts", p_texts));

        private static InteractionInputDefinition Press(InputAction p_action) => Make<InteractionInputDefinition>("_action", p_action);

        private static InteractionInputDefinition Hold(InputAction p_action, float p_seconds) =>
            Make<InteractionInputDefinition>("_action", p_action, "_isHold", true, "_holdDuration", p_seconds);

        /// <summary>
        /// The shared action event fires halfway through, e.g. at 1 second of the 2-second Winding
        /// action.
        /// </summary>
        private AnimationActionSO Action(string p_name, float p_length) => Make<AnimationActionSO>(p_name, "_length", p_length,
            "_events", new List<AnimationActionEvent> { Make<AnimationActionEvent>("_definition", _actionEvent, "_time", p_length / 2f) });

        private static Event Sound(string p_name) => Make<Event>("_name", p_name);

        /// <summary>A prefab asset: outside the scene until it is instantiated.</summary>
        private static GameObject Prefab(string p_name)
        {
            var prefab = new GameObject(p_name);
            Engine.MarkAsAsset(prefab);
            return prefab;
        }

        private static void Guid(GameObject p_object, string p_guid = null) =>
            Set(p_object.AddComponent<GuidObjectInstaller>(), "_guid", p_guid ?? p_object.name);

        private static void Box(GameObject p_gameObject, Vector3 p_center, Vector3 p_size)
        {
            var collider = p_gameObject.AddComponent<BoxCollider>();
            collider.center = p_center;
            collider.size = p_size;
        }

        /// <summary>An asset (ScriptableObject with a name) or a serializable value, with its fields.</summary>
        private static T Make<T>(params object[] p_nameAndFieldValues)
        {
            // ScriptableObjects come from ScriptableObject.CreateInstance and take the first
            // argument as the asset name; other types come from Activator, which may use a
            // non-public constructor, and treat every argument as part of a field pair. E.g.
            // Make<ItemCategorySO>("Axes", "_name", "Axe") names the asset Axes and sets _name to
            // Axe.
            var isAsset = typeof(ScriptableObject).IsAssignableFrom(typeof(T));
            var value = isAsset ? (T)(object)ScriptableObject.CreateInstance(typeof(T)) : (T)System.Activator.CreateInstance(typeof(T), true);
            if (!isAsset)
                return Fill(value, p_nameAndFieldValues);

            (value as Object).name = (string)p_nameAndFieldValues[0];
            return Fill(value, p_nameAndFieldValues[1..]);
        }

        private static T Fill<T>(T p_target, object[] p_fieldValues)
        {
            // Arguments come as name and value pairs, so the array needs an even length; a later
            // pair overwrites an earlier one with the same name.
            for (var index = 0; index < p_fieldValues.Length; index += 2)
                Set(p_target, (string)p_fieldValues[index], p_fieldValues[index + 1]);
            return p_target;
        }

        private static GameObject Inactive(string p_name)
        {
            var gameObject = new GameObject(p_name);
            // A new GameObject starts active; turning it off at once keeps the components added
            // later from waking before their fields are set.
            gameObject.SetActive(false);
            return gameObject;
        }
    }
}
