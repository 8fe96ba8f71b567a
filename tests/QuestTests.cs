/*
 * Checks quest steps on extraction, both through the example's quest chain and through nodes built
 * and enabled by hand. Enable subscribes a counter to a node's OnProcess before initializing and
 * enabling it, so a step that completes during Enable is counted too.
 */
using System;
using System.IO;
using System.Linq;
using ElleLia.Core.Quests.Logic;
using ElleLia.VF.Extraction.Logic;
using UnityEngine.Localization;
using Xunit;
using static Example.Serialized;

namespace ElleLia.Tests
{
    public class QuestTests : GameTest
    {
        /// <summary>
        /// Four strikes with the Iron Pickaxe, enough to deplete the rock.
        /// </summary>
        private const string Mine = "equip Iron Pickaxe,look rock,press E,wait 1,press E,wait 1,press E,wait 1,press E,wait 1";
        /// <summary>
        /// Null when no node is active; SingleOrDefault throws if more than one is.
        /// </summary>
        private string Objective() => Player.GetElement<QuestsPlayerManager>().ActiveNodes.SingleOrDefault()?.GetObjectiveText();

        private Func<int> Enable(QuestNode p_node)
        {
            var processed = 0;
            p_node.OnProcess += p_done => processed++;
            p_node.Initialize(Player);
            p_node.Enable(Player);
            return () => processed;
        }

        [Fact]
        public void TheStepsCompleteInTurnAtTheirTargets()
        {
            Run(Mine);
            Assert.Equal("Extract Rock: 1/2", Objective());
            // The wait lets the rock regrow so it can be mined again for the 2/2 that opens the
            // boulder step.
            Run("wait 121," + Mine);
            Assert.Equal("Extract Boulder: 0/1", Objective());
            Run(Mine.Replace("rock", "boulder") + ",equip Axe,look tree,press E,wait 1,press E,wait 1,press E,wait 1");
            Assert.Equal("Split Log: 0/1", Objective());
            Run("look fallen,wait 5,press E,wait 1,press E,wait 1,press E,wait 1,look log,press E,look woodcutting,press E,press F,wait 1");
            Assert.Null(Objective());
        }

        [Fact]
        public void AnExtractionStepMatchesByGroupWhenSetAndByTypeOtherwise()
        {
            var bush = Manager<IExtractionInteractableManager>("bush").Config.Type;
            var byType = Enable(Set(new ExtractionQuestNode(), "_extractionType", bush));
            var byGroup = Enable(Set(Set(new ExtractionQuestNode(), "_extractionType", bush), "_groupConfig", Manager<IExtractionInteractableManager>("rock").Config));
            Run(Mine);
            // Both nodes have the bush's type, but the second also names the rock's group: the
            // rock counts only there, so a set group wins over the type.
            Assert.Equal((0, 1), (byType(), byGroup()));
            Run("look bush,press E,wait 1");
            // The bush counts for the type node and leaves the group node at 1.
            Assert.Equal((1, 1), (byType(), byGroup()));
        }

        [Fact]
        public void AGuidStepWhoseObjectIsMissingLogsAndCompletesAtOnce()
        {
            var log = new StringWriter();
            var console = Console.Out;
            // The missing object is reported on the console, so Console.Out is captured during
            // Enable and restored before any assert can throw.
            Console.SetOut(log);
            var node = Set(Set(new ExtractionGuidQuestNode(), "_guid", "nowhere"), "_objectiveText", new LocalizedString("Quests", "extraction"));
            var missing = Enable(node);
            Console.SetOut(console);
            // The step completes at once, and its text has an empty name.
            Assert.Equal((1, "Extract : 1/1"), (missing(), node.GetObjectiveText()));
            Assert.Contains("[Error] There is no object with guid nowhere", log.ToString());
        }

        [Fact]
        public void StepsOnAnAlreadyDepletedObjectCompleteWhenEnabledOrAfterALoad()
        {
            Run(Mine);
            // The rock is already depleted, so the guid step is processed as soon as it is
            // enabled.
            Assert.Equal(1, Enable(Set(new ExtractionGuidQuestNode(), "_guid", "rock"))());

            var byGroup = Set(Set(new ExtractionQuestNode(), "_groupConfig", Manager<IExtractionInteractableManager>("rock").Config), "_amount", 3);
            Set(byGroup, "_objectiveText", new LocalizedString("Quests", "extraction"));
            var processed = Enable(byGroup);
            byGroup.OnAfterQuestLoaded();
            // OnAfterQuestLoaded credits the whole amount of 3 in one process call.
            Assert.Equal((1, "Extract Rock: 3/3"), (processed(), byGroup.GetObjectiveText()));
        }
    }
}
