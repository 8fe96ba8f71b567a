/*
 * Drives the example world's placed pickables through commands: picking up into the inventory or
 * the hand, refusal when the inventory is full, choosing a target when the view is off it, renewal
 * after pickup, showing and hiding by chunk, and saving and loading a pickable's item scheme.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Interaction.Presentation;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using TMPro;
using UnityEngine;
using Xunit;

namespace ElleLia.Tests
{
    public class PickableTests : GameTest
    {
        /// <summary>
        /// Reads the name's current entry in World.Objects; tests compare it with == rather than
        /// Assert.Null, so a destroyed UnityEngine object counts as null through its equality
        /// operator.
        /// </summary>
        private GameObject Placed(string p_name) => _host.World.Objects[p_name];

        private Item Hand => Player.GetElement<IEquipmentPlayerManager>().GetItemInHand();

        private void Walk(float p_x)
        {
            _host.World.Player.transform.position = new Vector3(p_x, 0f, 0f);
            // The short wait lets the world react to the new position before the asserts.
            Run("wait 0.02");
        }

        [Fact]
        public void PickingUpAddsTheStackAndDestroysTheObject()
        {
            var stones = Placed("stones").GetContainer().GetElement<PickableObjectManager>(true);
            Run("look stones");
            var panel = SceneContainer.Active.GetElement<IInteractionPromptSceneManager>().ShownPanel;
            Assert.Contains(panel.GetComponentsInChildren<TextMeshProUGUI>(), p_text => p_text.text == stones.InteractableName);

            Run("press E");

            Assert.Equal(stones.Amount, Amount("Stone"));
            Assert.True(Placed("stones") == null);
        }

        [Fact]
        public void APickedToolGoesIntoEmptyHands()
        {
            Run("look hatchet", "press E");

            Assert.Equal("Hatchet", Hand?.Name);
        }

        [Fact]
        public void AFullInventoryLeavesThePickableAndEquipsNothing()
        {
            var inventory = Player.GetElement<IInventoryObjectManager>();
            // Adds pickaxes until Add returns false, leaving no room for the hatchet.
            while (inventory.Add(_host.World.Item("Stone Pickaxe").CreateEntityInstance(SceneContainer.Active))) { }

            Run("look hatchet", "press E");

            Assert.Equal(0, Amount("Hatchet"));
            Assert.Null(Hand);
            Assert.True(Placed("hatchet") != null);
        }

        [Fact]
        public void AViewOffThePickableStillPicksTheNearestAheadWithinReach()
        {
            Run("look flint");
            // Pitches the view 80 degrees up from the player's facing, away from the flint; the
            // wait lets the new view take effect before the press.
            _host.World.View.rotation = _host.World.Player.transform.rotation * Quaternion.Euler(-80f, 0f, 0f);
            Run("wait 0.02", "press E");

            Assert.Equal(1, Amount("Flint"));
        }

        [Fact]
        public void APickedItemIsRenewedAtItsPlaceAfterItsGroupsTicksInTheChunkOfItsPlace()
        {
            var place = Placed("stones").transform.position;
            // Two units after the pickup the stones are still gone; within two more they are back
            // at the same position.
            Run("look stones", "press E", "wait 2");
            Assert.True(Placed("stones") == null);

            Run("wait 2");
            Assert.Equal(place, Placed("stones").transform.position);
            // Moving 25 along x hides the renewed stones and moving back shows them, so the new
            // object belongs to the chunk of its place.
            Walk(25f);
            Assert.False(Placed("stones").activeSelf);
            Walk(0f);
            Assert.True(Placed("stones").activeSelf);
        }

        [Fact]
        public void PickablesOfAChunkAreHiddenAwayFromThePlayerAndShownNearIt()
        {
            Assert.False(Placed("distant-stones").activeSelf);
            Run("look distant-stones");
            // After each look only the pickable looked at is expected active.
            Assert.True(Placed("distant-stones").activeSelf);
            Assert.False(Placed("stones").activeSelf);
            Run("look stones");
            Assert.False(Placed("distant-stones").activeSelf);
        }

        [Fact]
        public void ALoadedPickableTakesTheSchemeOfItsSavedIdAndLeavesTheSharedSchemesAsTheyAre()
        {
            var flint = Manager<PickableObjectManager>("flint");
            var scheme = flint.ItemScheme;
            var register = new SaveRegister();
            Manager<PickableObjectManager>("stones").Save(register);
            flint.Load(register);

            // Load makes flint use the scheme saved by stones, while flint's earlier scheme keeps
            // its ID 40, so the shared scheme was not rewritten.
            Assert.Same(Manager<PickableObjectManager>("stones").ItemScheme, flint.ItemScheme);
            Assert.Equal((UintID)40, scheme.ElementID);
        }

        [Fact]
        public void AForceDestroyedPickableOrOneWithoutAGroupIsNotRenewed()
        {
            Placed("stones").GetContainer().GetElement<PickableObjectManager>(true).ForceDestroyAfterPickup = true;
            // Waits 6, past the 4 after which the renewal test saw stones again, then expects a
            // single PickableObjectInstaller in the scene.
            Run("look stones", "press E", "look hatchet", "press E", "wait 6");

            Assert.Single(UnityEngine.Object.FindObjectsOfType<PickableObjectInstaller>());
        }
    }
}
