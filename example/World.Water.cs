/*
 * Adds the water items and effect to the project and builds the water source with the windlass
 * well beside it. The efficiency effect definition is one asset shared by the dirty water item,
 * the effects database and the extraction scene config. BuildWater depends on earlier setup: the
 * Waterskin and Dirty Water schemes from AddWaterItems and the WindlassWell interaction registered
 * in BuildProject. The well is linked to the water source's object installer, so the water object
 * is built first.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Effects.Data;
using ElleLia.Core.Save.Data;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Settlement.Data;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using static Example.Serialized;

namespace Example
{
    /// <summary>
    /// The water source with its windlass well, the waterskin, dirty water and the efficiency
    /// effect that drinking applies; also the axe and wood items.
    /// </summary>
    public partial class World
    {
        /// <summary>
        /// Element ID 1; the same instance sits in the effects database and in the extraction scene
        /// config.
        /// </summary>
        private readonly ExtractionEfficiencyEffectDefinitionSO _efficiency =
            Make<ExtractionEfficiencyEffectDefinitionSO>("Extraction Efficiency", "_elementID", (UintID)1u);

        /// <summary>
        /// Runs inside BuildProject before AddPickableItems; Axe and Waterskin must exist before
        /// the player's starting items are looked up, and Wood before the trees' loot.
        /// </summary>
        private void AddWaterItems()
        {
            // The axe's category _axes is the trees' (World.Trees.cs).
            _items.Add(Tool("Axe", 20, ToolData.Tier.Iron, _axes));
            _items.Add(Scheme<ItemSchemeSO>("Wood", 21));
            _items.Add(Scheme<ItemSchemeSO>("Waterskin", 6));
            // Dirty water tires: gathering at half speed for an hour of game time.
            var tiredness = Make<UsableItemSchemeSO.Effect>("_definition", _efficiency,
                "_parameters", new ExtractionEfficiencyEffect.Parameters { SpeedModifier = 0.5f }, "_duration", Make<TimeReference>("_minutes", 60));
            _items.Add(Scheme<UsableItemSchemeSO>("Dirty Water", 7, "_effects", new[] { tiredness }));
        }

        private EffectsDatabaseSO EffectsDatabase()
        {
            // Holds only the efficiency effect.
            var effects = Make<EffectsDatabaseSO>("Effects");
            effects.Elements = new EffectDefinitionSO[] { _efficiency };
            // One condition type, given by its full type name, is registered under the register
            // named duration.
            Set(effects.SaveRegisters.ConditionRegisters, "_entries", new List<ConditionRegisters.Entry>
                { new ConditionRegisters.Entry { Type = "ElleLia.VF.DateTime.Logic.DurationCondition", Register = new RegisterDefinition("duration") } });
            return effects;
        }

        private void BuildWater()
        {
            // The source has one stage of durability 3, refills after one game day and names the
            // Waterskin and Dirty Water schemes, which must already be registered or Item returns
            // null.
            var config = Make<WaterExtractionGroupConfigSO>("Water Config", "_elementID", (UintID)30u, "_type", Make<ExtractionTypeSO>("Water"),
                "_resourceImage", Sprite.Create("Water"), "_stages", new[] { Stage(3) }, "_regenerationTime", Make<TimeReference>("_days", 1),
                "_depositSwitch", Make<AK.Wwise.Switch>("_name", "Water"), "_waterskin", Item("Waterskin"), "_dirtyWater", Item("Dirty Water"));
            // Built inactive and switched on only once its installers, collider and guid are in
            // place.
            var water = Inactive("water");
            water.transform.position = new Vector3(0f, 0f, -12f);
            var model = new GameObject("Model");
            model.transform.SetParent(water.transform, false);
            var stage = new GameObject("Stage 1");
            stage.transform.SetParent(model.transform, false);
            // The stage object starts hidden, like a deposit's stages.
            stage.SetActive(false);
            var surface = new GameObject("Water");
            surface.transform.SetParent(water.transform, false);
            // Kept so the well can point at this source.
            var waterInstaller = water.AddComponent<ObjectInstaller>();
            Set(Set(Set(water.AddComponent<WaterCollectableInteractableInstaller>(), "Config", config),
                "StagesObjects", new List<ExtractionStageObject> { Make<ExtractionStageObject>("_reference", stage) }), "_waterGameObject", surface);
            Box(water, new Vector3(0f, 0.2f, 0f), new Vector3(1.5f, 0.4f, 1.5f));
            Guid(water);
            water.SetActive(true);
            Objects["water"] = water;

            // The table supplies the text for the station name's localized string below.
            LocalizationSettings.StringDatabase.AddTable("Water", new Dictionary<string, string> { ["windlass_well"] = "Windlass Well" });
            var stationConfig = Make<WorkStationStageConfigSO>("Well Config", "_actionAnimation", Action("Winding", 2f),
                "_interactionDefinition", _interactions.Find(p_definition => p_definition.name == "WindlassWell"));
            var well = Inactive("well");
            well.transform.position = new Vector3(4f, 0f, -12f);
            well.AddComponent<ObjectInstaller>();
            // The well gets its work station config, the water source's installer and a localized
            // name.
            Set(Set(Set(well.AddComponent<WindlassWellObjectInstaller>(), "_config", stationConfig), "_waterInstaller", waterInstaller),
                "_stageData", Make<WorkStationStageData>("_name", new LocalizedString("Water", "windlass_well")));
            Box(well, new Vector3(0f, 0.75f, 0f), new Vector3(1f, 1.5f, 1f));
            Guid(well);
            well.SetActive(true);
            Objects["well"] = well;
        }
    }
}
