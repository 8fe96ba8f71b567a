using System.Collections.Generic;
using ElleLia.Core.Quests.Logic;
using UnityEngine;

namespace ElleLia.Core.Quests.Data
{
    /// <summary>
    /// A quest: its steps, done in order.
    /// </summary>
    public class QuestSO : ScriptableObject
    {
        [SerializeField]
        private List<QuestNode> _nodes;

        public IReadOnlyList<QuestNode> Nodes => _nodes;
    }
}
