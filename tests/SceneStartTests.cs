using System.Linq;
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
            new Host();
            var scene = SceneContainer.Active;

            Assert.Contains(scene.GetElement<IEffectsSceneManager>().Controllers, p_controller => p_controller is ExtractionEfficiencyEffectController);
            Assert.NotNull(scene.GetElement<PickableSceneManager>(true).ChunksHolder);
            Assert.Same(scene.Objects.Single().GameObject, scene.Project.Player.GameObject);
        }
    }
}
