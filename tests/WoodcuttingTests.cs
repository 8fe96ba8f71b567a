/*
 * Tests carrying a log and splitting it at a woodcutting stump. CarryALog fells a tree, waits for
 * the trunk to settle, breaks it into logs and picks one up, leaving the player's carrier holding
 * a Log. Later steps build on that state: placing the log on the stump, taking it back, splitting
 * it into pieces, and gathering from a bush while still carrying it.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.LargeResources.Data;
using ElleLia.VF.LargeResources.Logic;
using UnityEngine;
using Xunit;

namespace ElleLia.Tests
{
    public class WoodcuttingTests : GameTest
    {
        private static ILargeResourceObjectManager Carrier => Player.GetElement<ILargeResourceObjectManager>(true);

        private void CarryALog()
        {
            // The waits of one second separate the strikes, and the five-second wait covers the
            // fallen trunk's settling period.
            Run("equip Axe", "look tree", "press E", "wait 1", "press E", "wait 1", "press E", "wait 1", "look fallen", "wait 5");
            Run("press E", "wait 1", "press E", "wait 1", "press E", "wait 1", "look log", "press E");
            Assert.Equal("Log", Carrier.CurrentType.Name);
        }

        [Fact]
        public void ACarriedLogIsPlacedTakenBackAndSplitIntoPieces()
        {
            CarryALog();
            // The carried object is captured before placing it, so its destruction can be checked
            // afterwards.
            var carried = Carrier.GetResource().Container.GameObject;
            var stump = _host.World.Objects["woodcutting"];
            // Child 0 of the stump is the log it displays, which is shown only while a log sits on
            // it.
            var log = stump.transform.GetChild(0).gameObject;
            Run("look woodcutting", "press E");
            Assert.False(Carrier.IsCarrying);
            Assert.True(carried == null);
            Assert.True(log.activeSelf);

            Run("press E");
            Assert.Equal("Log", Carrier.CurrentType.Name);
            Assert.False(log.activeSelf);

            var splits = new List<LargeResourceTypeSO>();
            Run("press E", "press F");
            // The handler is attached after the commands that start the split but before the wait,
            // and it collects the split type when the event fires.
            stump.GetContainer().GetElement<WoodcuttingStumpObjectManager>(true).OnSplit += splits.Add;
            Run("wait 1");
            Assert.Equal("Log", splits.Single().Name);
            Assert.False(log.activeSelf);
            var pieces = UnityEngine.Object.FindObjectsOfType<Rigidbody>().Where(p_body => p_body.name == "Log Piece(Clone)").ToArray();
            Assert.Equal(3, pieces.Length);
            // Each of the three pieces is expected to move along its own up axis at a speed of 2.
            Assert.All(pieces, p_piece => Assert.Equal(p_piece.transform.up * 2f, p_piece.velocity));
        }

        [Fact]
        public void WhileCarryingTheBushRefusesAPressAndGathersWithAHold()
        {
            CarryALog();
            // While carrying, a single press followed by a wait yields no berries, but a
            // one-second hold gathers between 2 and 4.
            Run("look bush", "press E", "wait 1");
            Assert.Equal(0, Amount("Berries"));

            Run("hold E 1");
            Assert.InRange(Amount("Berries"), 2, 4);
        }
    }
}
