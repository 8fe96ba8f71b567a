/*
 * Exercises water gathering and the extraction efficiency effect. The helper properties look up
 * the scene's effects manager and its single ExtractionEfficiencyEffectController, whose Datas
 * list shows which containers currently carry the effect. The tests fill and drink from a
 * waterskin, fill with no waterskin, empty a water source and refill it from the well, and apply
 * the effect directly to a rock and then to the player to see which one changes strike speed.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Data;
using ElleLia.Core.Effects.Logic;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Interaction.Presentation;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using Example;
using UnityEngine;
using Xunit;

namespace ElleLia.Tests
{
    public class WaterTests : GameTest
    {
        private static IEffectsSceneManager Effects => SceneContainer.Active.GetElement<IEffectsSceneManager>(true);

        /// <summary>
        /// Single() throws unless exactly one such controller is registered, so every use also
        /// asserts that.
        /// </summary>
        private static IEffectsController Efficiency => Effects.Controllers.OfType<ExtractionEfficiencyEffectController>().Single();

        [Fact]
        public void FillingSwapsTheWaterskinForDirtyWaterAndDrinkingAppliesTheEffect()
        {
            // Filling consumes the equipped waterskin, leaves the hand empty and gives one Dirty
            // Water, and it does not yet apply any effect.
            Run("equip Waterskin", "look water", "hold F 1");
            Assert.Equal(0, Amount("Waterskin"));
            Assert.Null(Player.GetElement<IEquipmentPlayerManager>().GetItemInHand());
            Assert.Equal(1, Amount("Dirty Water"));
            Assert.Empty(Efficiency.Datas);

            Run("hold E 1");
            // Holding E drinks the water, and the resulting effect data belongs to the player.
            Assert.Equal(Player, Efficiency.Datas.Single().Container);
        }

        [Fact]
        public void FillingWithoutAWaterskinIsRefused()
        {
            var water = Manager<WaterCollectableInteractableManager>("water");
            // The assertions below treat one Dirty Water, durability 2 and a prompt faded to alpha
            // 0.25 as the result of the refused holds.
            Run("look water", "hold F 1", "hold F 1");

            Assert.Equal(1, Amount("Dirty Water"));
            Assert.Equal(2, water.Data.CurrentDurability);
            var panel = SceneContainer.Active.GetElement<IInteractionPromptSceneManager>().ShownPanel;
            Assert.Equal(0.25f, panel.GetComponentInChildren<CanvasGroup>().alpha);
        }

        [Fact]
        public void TheWellRefillsTheWaterAtItsActionEventAndExitsAfterItsAnimation()
        {
            var water = Manager<WaterCollectableInteractableManager>("water");
            var well = Manager<WindlassWellObjectManager>("well");
            // Three holds use up the water; child 1 of the water object is hidden while it is
            // depleted.
            Run("look water", "hold E 1", "hold E 1", "hold E 1");
            Assert.True(water.IsDestroyed);
            Assert.False(_host.World.Objects["water"].transform.GetChild(1).gameObject.activeSelf);

            // The refill lands between 0.9 and 1.1 seconds after the press, which is the well's
            // action event, while the user stays set until the animation finishes.
            Run("look well", "press E", "wait 0.9");
            Assert.True(water.IsDestroyed);
            Run("wait 0.2");
            Assert.False(water.IsDestroyed);
            Assert.True(_host.World.Objects["water"].transform.GetChild(1).gameObject.activeSelf);
            Assert.NotNull(well.User);

            Run("wait 1");
            Assert.Null(well.User);
            // A second press after the user clears shows that the well accepts a new use once the
            // first one has exited.
            Run("press E");
            Assert.NotNull(well.User);
        }

        [Fact]
        public void TheEffectSlowsOnlyItsOwnContainersStrikesUntilItsDurationEnds()
        {
            var rock = Manager<MineableInteractableManager>("rock");
            var extraction = SceneContainer.Active.GetElement<IExtractionSceneManager>(true);
            var definition = ((UsableItemSchemeSO)_host.World.Item("Dirty Water")).Effects[0].Definition;
            var parameters = new ExtractionEfficiencyEffect.Parameters { SpeedModifier = 0.25f };
            // The effect is placed on the rock, so the player's strikes against it keep a modifier
            // of 1.
            Effects.ApplyEffect(definition, parameters, new ICondition[] { new DurationCondition(60) }, rock.Container);
            Run("equip Iron Pickaxe", "look rock", "press E");
            Assert.Equal(1f, extraction.GetSpeedModifier(rock));

            // The same parameters object is modified and then applied to the player, which gives
            // the 0.5 modifier asserted below.
            parameters.Modify(2f);
            Effects.ApplyEffect(definition, parameters, new ICondition[] { new DurationCondition(60) }, Player);
            Run("wait 1", "press E", "wait 0.6");
            Assert.Equal(0.5f, extraction.GetSpeedModifier(rock));
            // At half speed, a strike is not complete 0.6 seconds after the press; after another
            // 0.6 seconds the rock reaches stage 1.
            Assert.Equal(25, rock.Data.CurrentDurability);
            Run("wait 0.6");
            Assert.Equal(1, rock.Data.CurrentStage);

            Run("wait 60", "press E");
            // After the 60-second duration the effect is gone and the modifier is back to 1.
            Assert.Empty(Efficiency.Datas);
            Assert.Equal(1f, extraction.GetSpeedModifier(rock));
        }
    }
}
