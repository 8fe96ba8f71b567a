using System.Collections.Generic;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Quests.Data;
using UnityEngine;

namespace ElleLia.Core.Quests.Logic
{
    /// <summary>
    /// Creates the player's quests manager with the quests it starts.
    /// </summary>
    public class QuestsPlayerInstaller : ObjectContainerInstaller
    {
        [SerializeField]
        private List<QuestSO> _quests;

        private QuestsPlayerManager _manager;

        public override void Install()
        {
            _manager = new QuestsPlayerManager(Container, _quests);
        }

        // On the first frame, once every placed object is awake.
        private void Update()
        {
            _manager.StartQuests();
            enabled = false;
        }
    }
}
