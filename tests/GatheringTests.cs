/*
 * Drives the rock and the bush of the example world through commands and checks gathering: mining
 * stages, loot, depletion and regrowth timing, refusal of a wrong tool, the prompt's fills and the
 * scene manager's bookkeeping.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Interaction.Presentation;
using Example;
using TMPro;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

namespace ElleLia.Tests
{
    public class GatheringTests : GameTest
    {
        [Fact]
        public void MiningARockToDepletionGivesItsLootAndItRegrowsOnTheClock()
        {
            var rock = Manager<MineableInteractableManager>("rock");
            var extractions = 0;
            rock.OnExtract += p_rock => extractions++;

            Run("equip Iron Pickaxe", "look rock");
            // With the Iron Pickaxe two strikes finish the first stage and two more deplete the
            // rock.
            Strike(2);
            Assert.Equal(1, rock.Data.CurrentStage);
            Strike(2);

            // The loot may vary between 5 and 6 stones; OnExtract fires once for the whole
            // depletion, not once per strike.
            Assert.InRange(Amount("Stone"), 5, 6);
            Assert.True(rock.IsDestroyed);
            Assert.Equal(29, rock.Container.GameObject.layer);
            Assert.Equal(1, extractions);

            // After 121 more the rock is back at its first stage with its full durability of 50.
            Run("wait 121");
            Assert.False(rock.IsDestroyed);
            Assert.Equal(0, rock.Data.CurrentStage);
            Assert.Equal(50, rock.Data.CurrentDurability);
        }

        [Fact]
        public void ATooLowTierOrNoToolIsRefused()
        {
            var rock = Manager<MineableInteractableManager>("rock");
            Run("look rock");
            Strike(1);
            Run("equip Stone Pickaxe");
            Strike(1);

            // Neither the empty hand nor the Stone Pickaxe did any damage.
            Assert.Equal(50, rock.Data.CurrentDurability);
        }

        [Fact]
        public void ABlockedRegrowthRetriesAfterAnotherRegenerationTime()
        {
            var rock = Manager<MineableInteractableManager>("rock");
            var blocked = true;
            rock.OnCanRegenerate += () => !blocked;
            Run("equip Iron Pickaxe", "look rock");
            Strike(4);

            // While OnCanRegenerate says no, the rock stays down past the 121 that the first test
            // needed.
            Run("wait 121");
            Assert.True(rock.IsDestroyed);
            blocked = false;
            // Unblocked, it is still down after 60 more and back within the next 61, so the
            // refused attempt is retried later, not as soon as the block ends.
            Run("wait 60");
            Assert.True(rock.IsDestroyed);
            Run("wait 61");
            Assert.False(rock.IsDestroyed);
        }

        [Fact]
        public void PressingEOnABushWithEmptyHandsGathersIt()
        {
            Run("look bush", "press E", "wait 1");

            Assert.InRange(Amount("Berries"), 2, 4);
            Assert.True(Manager<CollectableInteractableManager>("bush").IsDestroyed);
        }

        [Fact]
        public void TheCollectablePromptFillFollowsTheHoldAfterThePromptWasHidden()
        {
            // Looking at the rock and back at the bush hides the bush's prompt and shows it again
            // before the hold starts.
            Run("equip Iron Pickaxe", "look bush", "look rock", "look bush");
            var hold = InputSystem.ListEnabledActions().First(p_action => p_action.name == "Interact Hold");
            hold.Press();
            Host.Frames(0.5f);
            var panel = SceneContainer.Active.GetElement<IInteractionPromptSceneManager>().ShownPanel;
            // Holding for 0.5 through Host.Frames gives a fill of 0.5; Single also requires
            // exactly one image of that name.
            Assert.Equal(0.5f, panel.GetComponentsInChildren<Image>().Single(p_image => p_image.name == "Interaction_Fill").fillAmount);
            hold.Release();
        }

        [Fact]
        public void TheSceneManagerIgnoresADuplicateAndFindsByGroup()
        {
            var rock = Manager<MineableInteractableManager>("rock");
            var sceneManager = SceneContainer.Active.GetElement<ExtractionSceneManager>(true);
            var extractions = 0;
            sceneManager.OnExtraction += p_object => extractions++;
            // The rock is added a second time; the count below shows it is still extracted once.
            sceneManager.AddObject(rock);

            Run("equip Iron Pickaxe", "look rock");
            Strike(4);

            Assert.Equal(1, extractions);
            Assert.Same(rock, sceneManager.FindObjectByGroup(rock.Config));
        }

        [Fact]
        public void TheMineablePromptFillsStagesAndShowsTheRequiredTool()
        {
            Run("look rock");
            var panel = SceneContainer.Active.GetElement<IInteractionPromptSceneManager>().ShownPanel;
            Assert.Contains(panel.GetComponentsInChildren<TextMeshProUGUI>(), p_text => p_text.name == "Tool Name" && p_text.text == "Iron Pickaxe");

            Run("equip Iron Pickaxe", "press E", "wait 1");
            var fills = panel.GetComponentsInChildren<Image>().Where(p_image => p_image.name == "Fill").Select(p_image => p_image.fillAmount);
            // After one strike, half of a two-strike stage, the two Fill images in child order
            // read 1 and 0.5.
            Assert.Equal(new[] { 1f, 0.5f }, fills);
        }
    }
}
