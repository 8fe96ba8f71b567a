/*
 * Checks extraction rules on single objects, without driving the world by commands. Managers and
 * config assets are built directly, and private fields are filled through Set, which takes the
 * object, a field name and a value and hands the object back, as its uses below show.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Items.Data;
using Example;
using UnityEngine;
using Xunit;
using static Example.Serialized;

namespace ElleLia.Tests
{
    public class ExtractionRulesTests
    {
        private static ExtractionSceneManager NewSceneManager()
        {
            // The Host is built only for its side effects: the next line takes
            // SceneContainer.Active, so a scene has to be active first.
            new Host();
            return new ExtractionSceneManager(SceneContainer.Active, ScriptableObject.CreateInstance<ExtractionSceneConfigSO>());
        }

        [Fact]
        public void SpeedModifierIsOnePlusTheHandlersAndDisposeDropsThem()
        {
            var manager = NewSceneManager();
            Assert.Equal(1f, manager.GetSpeedModifier(null));

            manager.OnGetSpeedModifier += p_object => 0.25f;
            manager.OnGetSpeedModifier += p_object => 0.1f;
            // 1 + 0.25 + 0.1 = 1.35, compared to five decimal places because the float sum is not
            // exact.
            Assert.Equal(1.35f, manager.GetSpeedModifier(null), 5);

            // Disposing drops both handlers, so the modifier falls back to its base of 1.
            manager.DisposeElement();
            Assert.Equal(1f, manager.GetSpeedModifier(null));
        }

        [Fact]
        public void AdditionalLootPercentageIsTheSumOfTheHandlers()
        {
            var manager = NewSceneManager();
            Assert.Equal(0f, manager.GetAdditionalLootPercentage(null));

            manager.OnGetAdditionalLootPercentage += p_object => 10f;
            manager.OnGetAdditionalLootPercentage += p_object => 15f;
            // Unlike the speed modifier there is no base of 1: with no handler it is 0, and 10 +
            // 15 gives 25.
            Assert.Equal(25f, manager.GetAdditionalLootPercentage(null));
        }

        [Fact]
        public void GroupWithoutRequiredToolHasNoToolRequirements()
        {
            var config = ScriptableObject.CreateInstance<ExtractionGroupConfigSO>();
            Set(config, "_toolCategory", ScriptableObject.CreateInstance<ItemCategorySO>());
            Set(config, "_toolTiersConfig", ScriptableObject.CreateInstance<ExtractionToolTiersConfigSO>());
            Set(config, "_requiredTier", ToolData.Tier.Iron);
            Set(config, "_requireTool", false);

            // With _requireTool false the getters report no tool, though each field was set above,
            // and the tier reads Stone rather than the stored Iron.
            Assert.Null(config.ToolCategory);
            Assert.Null(config.ToolSlot);
            Assert.Null(config.ToolTiersConfig);
            Assert.Equal(ToolData.Tier.Stone, config.RequiredTier);
        }

        /// <summary>
        /// The tier goes through the constructor and the hit points through Set; the cast result of
        /// Set is what is returned.
        /// </summary>
        private static ExtractionToolTierInfluence Influence(ToolData.Tier p_tier, int p_hitPoints) =>
            (ExtractionToolTierInfluence)Set<object>(new ExtractionToolTierInfluence(p_tier), "_hitPoints", p_hitPoints);

        [Fact]
        public void HitPointsComeFromTheTierEntryOrTheFirstEntry()
        {
            var config = Set(ScriptableObject.CreateInstance<ExtractionToolTiersConfigSO>(), "_data", new System.Collections.Generic.List<ExtractionToolTierInfluence>
            {
                Influence(ToolData.Tier.Stone, 10),
                Influence(ToolData.Tier.Iron, 25),
            });

            // Iron has its own entry, 25; Steel has none, so the first entry, Stone's 10, is used.
            Assert.Equal(25, config.GetHitPointsForTier(ToolData.Tier.Iron));
            Assert.Equal(10, config.GetHitPointsForTier(ToolData.Tier.Steel));
        }

        [Fact]
        public void RenewalGroupIsTheFirstHoldingTheScheme()
        {
            var berries = ScriptableObject.CreateInstance<ItemSchemeSO>();
            var stone = ScriptableObject.CreateInstance<ItemSchemeSO>();
            var first = Set(ScriptableObject.CreateInstance<PickablesRenewalGroupSO>(), "_itemSchemes", new[] { berries });
            var second = Set(ScriptableObject.CreateInstance<PickablesRenewalGroupSO>(), "_itemSchemes", new[] { berries, stone });
            var database = ScriptableObject.CreateInstance<PickablesRenewalDatabaseSO>();
            database.Elements = new[] { first, second };

            // berries is in both groups, so the first in Elements wins; stone is only in the
            // second; a scheme in no group gives null.
            Assert.Same(first, database.GetElemenetByScheme(berries));
            Assert.Same(second, database.GetElemenetByScheme(stone));
            Assert.Null(database.GetElemenetByScheme(ScriptableObject.CreateInstance<ItemSchemeSO>()));
        }
    }
}
