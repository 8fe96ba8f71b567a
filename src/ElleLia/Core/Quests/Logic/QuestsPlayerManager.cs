/*
 * Drives each quest as a chain of nodes, with each quest's current node kept in _activeNodes.
 * StartQuests initializes every node, hooks its OnProcess and enables node 0. When a current node
 * processes, it is disabled and the next node of its quest is enabled. Save and Load keep the
 * current position per quest plus one nested register per node, and they rely on the same quests
 * and node order on both sides.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Localization.Data;
using ElleLia.Core.Quests.Data;
using ElleLia.Core.Save.Logic;
using UnityEngine;

namespace ElleLia.Core.Quests.Logic
{
    /// <summary>
    /// Runs the player's quests: a quest's current step is enabled until it publishes its process.
    /// </summary>
    public class QuestsPlayerManager : LogicManager<IObjectContainer>, IDisposeElement
    {
        private readonly IReadOnlyList<QuestSO> _quests;
        private readonly List<QuestNode> _activeNodes = new List<QuestNode>();

        public QuestsPlayerManager(IObjectContainer p_container, IReadOnlyList<QuestSO> p_quests) : base(p_container)
        {
            _quests = p_quests;
        }

        public IReadOnlyList<QuestNode> ActiveNodes => _activeNodes;

        public void StartQuests()
        {
            LocalizationManager.LoadTables();
            foreach (var quest in _quests)
            {
                foreach (var node in quest.Nodes)
                {
                    node.Initialize(Container);
                    node.OnProcess += ProcessHandler;
                }
                EnableNode(quest, 0);
            }
        }

        public void DisposeElement()
        {
            foreach (var node in _activeNodes)
                node.Disable(Container);
            _activeNodes.Clear();
            foreach (var node in _quests.SelectMany(p_quest => p_quest.Nodes))
                node.OnProcess -= ProcessHandler;
        }

        // Key i: quest i's current step; then a runtime register per node, in order.
        public void Save(ISaveRegisterController p_register)
        {
            // Stores the count of nodes before the current one: with nodes A, B, C and B current,
            // the value is 1. A finished quest has no current node, so it stores 3 and Load
            // enables nothing for it.
            for (var index = 0; index < _quests.Count; index++)
                p_register.SetValue((uint)index, _quests[index].Nodes.TakeWhile(p_node => !_activeNodes.Contains(p_node)).Count());
            // Nested registers are created in the flattened quest-by-quest node order that Load
            // walks.
            foreach (var node in _quests.SelectMany(p_quest => p_quest.Nodes))
                p_register.SubscribeRuntimeRegisterSaveCallback(p_register.CreateRuntimeRegister(node.RegisterGuid), node.Save);
        }

        public void Load(ILoadRegisterController p_register)
        {
            var nodes = _quests.SelectMany(p_quest => p_quest.Nodes).ToList();
            var next = 0;
            // Nested registers are matched to nodes by position only.
            p_register.SubscribeRuntimeRegisterLoadCallback(p_nodeRegister => nodes[next++].Load(p_nodeRegister));
            for (var index = 0; index < _quests.Count; index++)
            {
                // The quest's current step is dropped before the saved step is enabled, so the
                // step enabled at start does not stay live as well.
                foreach (var node in _activeNodes.Where(_quests[index].Nodes.Contains).ToArray())
                    node.Disable(Container);
                _activeNodes.RemoveAll(_quests[index].Nodes.Contains);
                // The value is read without p_optional, so a missing quest entry throws.
                EnableNode(_quests[index], p_register.GetValue<int>((uint)index));
            }
            foreach (var node in _activeNodes.ToArray())
                node.OnAfterQuestLoaded();
        }

        private void EnableNode(QuestSO p_quest, int p_index)
        {
            // An index past the end means the quest is finished.
            if (p_index < p_quest.Nodes.Count)
            {
                _activeNodes.Add(p_quest.Nodes[p_index]);
                p_quest.Nodes[p_index].Enable(Container);
            }
            else
                Debug.Log($"Quest {p_quest.name} completed.");
        }

        private void ProcessHandler(QuestNode p_node)
        {
            // Only a current step moves its quest on.
            if (!_activeNodes.Remove(p_node))
                return;
            p_node.Disable(Container);
            // A node that sits in several quests advances the first quest holding it.
            var quest = _quests.First(p_quest => p_quest.Nodes.Contains(p_node));
            EnableNode(quest, quest.Nodes.ToList().IndexOf(p_node) + 1);
        }
    }
}
