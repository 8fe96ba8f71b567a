/*
 * Constructing a Host is expected to start the example scene: the test then reads the scene from
 * the static SceneContainer.Active and checks that the effects manager holds an extraction
 * efficiency controller, that the pickable manager has a chunks holder, and that the project's
 * player is the world's player object.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Logic;
using ElleLia.VF.Extraction.Logic;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElleLia.Tests
{
    public class SceneStartTests
    {
        [Fact]
        public void StartingTheExampleSceneInitializesTheSceneManagersThroughTheContainer()
        {
            // The Host must be built before SceneContainer.Active is read, because the scene's
            // managers are expected to exist by then.
            var world = new Host().World;
            var scene = SceneContainer.Active;

            Assert.Contains(scene.GetElement<IEffectsSceneManager>().Controllers, p_controller => p_controller is ExtractionEfficiencyEffectController);
            Assert.NotNull(scene.GetElement<PickableSceneManager>(true).ChunksHolder);
            Assert.Same(world.Player, scene.Project.Player.GameObject);
        }
    }
}
