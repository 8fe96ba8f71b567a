/*
 * Checks saving and loading: a full round trip through a file after a scripted session, a
 * SaveRegister serialized with System.Text.Json, and a load from a file that does not exist.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Data;
using ElleLia.Core.Effects.Logic;
using ElleLia.Core.Quests.Logic;
using ElleLia.Core.Save.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Extraction.Logic;
using UnityEngine;
using Xunit;

namespace ElleLia.Tests
{
    public class SaveTests : GameTest
    {
        /// <summary>
        /// Looked up afresh on each call, so after a load it reads whatever object the name maps to
        /// then.
        /// </summary>
        private IExtractionInteractableManager Boulder() =>
            _host.World.Objects["boulder"].GetContainer().GetElement<IExtractionInteractableManager>();

        private static IEnumerable<IEffectData> Effects() => SceneContainer.Active.GetElement<IEffectsSceneManager>().Controllers.Single().Datas;

        [Fact]
        public void ALoadIntoAFreshSceneRestoresTheSavedState()
        {
            const string mine = "look rock,press E,wait 1,press E,wait 1,press E,wait 1,press E,wait 1";
            Run("equip Iron Pickaxe," + mine + ",wait 121," + mine.Replace("rock", "boulder") + ",look water,hold E 1,equip Axe,look tree");
            Run("press E,wait 2,press E,wait 2,press E,wait 2,look fallen,wait 5,press E,wait 2,press E,wait 2,press E,wait 2");
            // The save is loaded straight back, so the asserts below check state rebuilt by the
            // load.
            Run("look log,press E,look woodcutting,press E,look stones,press E,save save-tests.json,load save-tests.json");
            // The depleted boulder stays at durability 0, stage 1, destroyed and on layer 29.
            Assert.Equal((0, 1, true, 29), (Boulder().Data.CurrentDurability, Boulder().Data.CurrentStage, Boulder().IsDestroyed,
                _host.World.Objects["boulder"].layer));
            Assert.Equal(new Vector3(-6f, 0f, 0f), _host.World.Find("stump").transform.position);
            Assert.True(_host.World.Objects["stones"] == null);
            Assert.True(_host.World.Objects["woodcutting"].transform.GetChild(0).gameObject.activeSelf);
            var player = ProjectContainer.Current.Player;
            // The rock was mined once in this session, so the quest is back at 1/2.
            Assert.Equal("Extract Rock: 1/2", player.GetElement<QuestsPlayerManager>().ActiveNodes.Single().GetObjectiveText());
            // The one effect left after the load belongs to the player; it is gone after 60, and
            // after 60 more the boulder has regrown.
            Assert.Same(player, Effects().Single().Container);
            Run("wait 60");
            Assert.Empty(Effects());
            Run("wait 60");
            Assert.False(Boulder().IsDestroyed);
        }

        [Fact]
        public void ARegisterReadsAMissingKeyOnlyWhenOptionalAndGivesBackItsRuntimeRegisters()
        {
            var register = new SaveRegister();
            var id = register.CreateRuntimeRegister(new RegisterDefinition("timer"));
            register.SubscribeRuntimeRegisterSaveCallback(id, p_runtime => p_runtime.SetValue(0, 7));
            // Round trips through JSON; the 7 written by the save callback must be in the text,
            // since it is read back below.
            var loaded = JsonSerializer.Deserialize<SaveRegister>(JsonSerializer.Serialize(register));
            // Key 3 was never written: optional gives the default 0, otherwise
            // KeyNotFoundException.
            Assert.Equal(0, loaded.GetValue<int>(3, true));
            Assert.Throws<KeyNotFoundException>(() => loaded.GetValue<int>(3));
            var seen = ("", 0);
            loaded.SubscribeRuntimeRegisterLoadCallback(id, p_runtime => seen = (p_runtime.Definition.Guid, p_runtime.GetValue<int>(0)));
            // seen is checked right after subscribing, so the load callback runs during the
            // subscription with the restored register.
            Assert.Equal(("timer", 7), seen);
        }

        [Fact]
        public void LoadingAMissingFileLeavesTheSceneAsItIs()
        {
            Run("equip Iron Pickaxe,look boulder,press E,wait 1");
            var objects = SceneContainer.Active.Objects.Count;
            Run("load no-such-save.json");
            // One strike left the boulder at 25; the failed load keeps that and the object count.
            Assert.Equal((25, objects), (Boulder().Data.CurrentDurability, SceneContainer.Active.Objects.Count));
        }
    }
}
