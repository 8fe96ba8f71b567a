using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Quests.Data;
using ElleLia.Core.Quests.Logic;
using ElleLia.VF.Extraction.Logic;
using UnityEngine;
using UnityEngine.Localization;
using static Example.Serialized;

namespace Example
{
    /// <summary>
    /// A quest: deplete the rock twice, mine the boulder (found by its guid), split a log.
    /// </summary>
    public partial class World
    {
        private readonly QuestSO _quest = Make<QuestSO>("Woodsman");

        private void Quests(GameObject p_player) => Set(p_player.AddComponent<QuestsPlayerInstaller>(), "_quests", new List<QuestSO> { _quest });

        // Runs once the objects its steps name are built.
        private void BuildQuests()
        {
            var rock = Objects["rock"].GetContainer().GetElement<IExtractionInteractableManager>().Config;
            var text = new LocalizedString("Quests", "extraction");
            Set(_quest, "_nodes", new List<QuestNode>
            {
                Make<ExtractionQuestNode>("_extractionType", rock.Type, "_groupConfig", rock, "_amount", 2, "_objectiveText", text),
                Make<ExtractionGuidQuestNode>("_guid", "boulder", "_objectiveText", text),
                Make<WoodcuttingStumpQuestNode>("_resourceType", _logType),
            });
        }
    }
}
