using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.LargeResources.Data;
using ElleLia.VF.LargeResources.Logic;
using Example;
using UnityEngine;
using Xunit;

namespace ElleLia.Tests
{
    public class WoodcuttingTests
    {
        private readonly Host _host = new Host();
        private readonly ILargeResourceObjectManager _carrier = ProjectContainer.Current.Player.GetElement<ILargeResourceObjectManager>(true);

        private void Run(params string[] p_commands)
        {
            foreach (var command in p_commands)
                _host.Run(command);
        }

        private int Berries() => ProjectContainer.Current.Player.GetElement<IInventoryObjectManager>().Stacks
            .Where(p_stack => p_stack.Item.Name == "Berries").Sum(p_stack => p_stack.Amount);

        private void CarryALog()
        {
            Run("equip Axe", "look tree", "press E", "wait 1", "press E", "wait 1", "press E", "wait 1", "look fallen", "wait 5");
            Run("press E", "wait 1", "press E", "wait 1", "press E", "wait 1", "look log", "press E");
            Assert.Equal("Log", _carrier.CurrentType.Name);
        }

        [Fact]
        public void ACarriedLogIsPlacedTakenBackAndSplitIntoPieces()
        {
            CarryALog();
            var carried = _carrier.GetResource().Container.GameObject;
            var stump = _host.World.Objects["woodcutting"];
            var log = stump.transform.GetChild(0).gameObject;
            Run("look woodcutting", "press E");
            Assert.False(_carrier.IsCarrying);
            Assert.True(carried == null);
            Assert.True(log.activeSelf);

            Run("press E");
            Assert.Equal("Log", _carrier.CurrentType.Name);
            Assert.False(log.activeSelf);

            var splits = new List<LargeResourceTypeSO>();
            Run("press E", "press F");
            stump.GetContainer().GetElement<WoodcuttingStumpObjectManager>(true).OnSplit += splits.Add;
            Run("wait 1");
            Assert.Equal("Log", splits.Single().Name);
            Assert.False(log.activeSelf);
            var pieces = Object.FindObjectsOfType<Rigidbody>().Where(p_body => p_body.name == "Log Piece(Clone)").ToArray();
            Assert.Equal(3, pieces.Length);
            Assert.All(pieces, p_piece => Assert.Equal(p_piece.transform.up * 2f, p_piece.velocity));
        }

        [Fact]
        public void WhileCarryingTheBushRefusesAPressAndGathersWithAHold()
        {
            CarryALog();
            Run("look bush", "press E", "wait 1");
            Assert.Equal(0, Berries());

            Run("hold E 1");
            Assert.InRange(Berries(), 2, 4);
        }
    }
}
