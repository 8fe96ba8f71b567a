/*
 * Covers a tree's whole life through console-style commands: felling it with three axe strikes,
 * the stump and tilted fallen trunk that appear, regrowth after 121 seconds only while the stump
 * still exists, clearing the stump, and the fallen trunk refusing strikes while it settles before
 * it breaks into logs laid along its length.
 */
using System.Linq;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using Example;
using UnityEngine;
using Xunit;

namespace ElleLia.Tests
{
    public class TreeTests : GameTest
    {
        /// <summary>
        /// The tree manager is fetched before the strikes so callers can still inspect it once it
        /// reports IsDestroyed.
        /// </summary>
        private TreeInteractableManager Fell()
        {
            var tree = Manager<TreeInteractableManager>("tree");
            Run("equip Axe", "look tree");
            Strike(3);
            return tree;
        }

        [Fact]
        public void FellingSpawnsAStumpAndATiltedFallenTreeAndTheTreeRegrowsOverItsStump()
        {
            // The position is captured before felling so the fall direction is measured from where
            // the player stood.
            var player = _host.World.Player.transform.position;
            var tree = Fell();

            Assert.True(tree.IsDestroyed);
            var stump = Object("stump");
            Assert.Equal(tree.Container.GameObject.transform.position, stump.transform.position);
            Assert.Equal(1.2f, stump.transform.lossyScale.y, 3);
            var fallen = Object("fallen").transform;
            Assert.Equal(RigidbodyConstraints.FreezeRotationY, fallen.GetComponent<Rigidbody>().constraints);
            var away = fallen.position - player;
            // The vertical component is zeroed so only horizontal lean counts, and a positive dot
            // product means the trunk's up axis points away from the player.
            Assert.True(Vector3.Dot(fallen.up, new Vector3(away.x, 0f, away.z)) > 0f);

            Run("wait 121");
            Assert.False(tree.IsDestroyed);
            // Comparing with == uses Unity's overloaded equality, which treats a destroyed object
            // as null; Assert.Null would not see it that way.
            Assert.True(stump == null);
        }

        [Fact]
        public void WithoutItsStumpTheTreeDoesNotRegrow()
        {
            var tree = Fell();
            // With the stump destroyed before the 121-second wait, the tree is expected to stay
            // destroyed.
            UnityEngine.Object.Destroy(Object("stump"));

            Run("wait 121");
            Assert.True(tree.IsDestroyed);
        }

        [Fact]
        public void ClearingTheStumpRemovesItAndTheTree()
        {
            // The GameObject is kept rather than the manager, so the == null check below can
            // detect its destruction.
            var tree = Fell().Container.GameObject;
            Run("look stump");
            Strike(2);

            Assert.True(Object("stump") == null);
            Assert.True(tree == null);
        }

        [Fact]
        public void TheFallenTreeRefusesStrikesWhileSettlingThenLeavesLogsAlongIt()
        {
            Fell();
            var fallen = Manager<FallenTreeInteractableManager>("fallen");
            var trunk = fallen.Container.GameObject.transform;
            // Position and axis are copied now, because the trunk is destroyed by the later
            // strikes.
            var (start, axis) = (trunk.position, trunk.up);
            Run("look fallen");
            Strike(1);
            // The fallen tree's durability of 3 after one strike shows that the strike during
            // settling was not counted.
            Assert.Equal(3, fallen.Data.CurrentDurability);

            // Four seconds are enough for settling, after which three strikes break the trunk.
            Run("wait 4");
            Strike(3);
            Assert.True(trunk == null);
            var logs = UnityEngine.Object.FindObjectsOfType<BoxCollider>().Where(p_box => p_box.name == "Log(Clone)")
                .Select(p_box => p_box.transform).ToArray();
            Assert.Equal(ExtractionUtils.CalculateLogsAmount((TreeExtractionGroupConfigSO)fallen.Config, trunk.lossyScale), logs.Length);
            Assert.Equal(3, logs.Length);
            for (var index = 0; index < logs.Length; index++)
            {
                // End to end along the trunk seen from above (each drops onto what lies below it), turned along it.
                var along = start + index * World.LogLength * axis - logs[index].position;
                Assert.Equal(0f, new Vector2(along.x, along.z).magnitude, 3);
                // An absolute dot product of 1 accepts a log facing either way along the axis.
                Assert.Equal(1f, Mathf.Abs(Vector3.Dot(logs[index].forward, axis)), 3);
            }
        }
    }
}
