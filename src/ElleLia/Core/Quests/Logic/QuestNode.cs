/*
 * Derived nodes implement the protected hooks. Code in the same assembly drives them through the
 * internal wrappers, and Initialize adds a reset before its hook. The events pass the node itself,
 * so one handler can serve every node of a quest.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;
using UnityEngine;
using UnityEngine.Localization;

namespace ElleLia.Core.Quests.Logic
{
    /// <summary>
    /// One step of a quest: it publishes an update when its progress changes and a process when
    /// it is done.
    /// </summary>
    [Serializable]
    public abstract class QuestNode
    {
        [SerializeField]
        private LocalizedString _objectiveText;

        public event Action<QuestNode> OnUpdate;
        public event Action<QuestNode> OnProcess;

        protected abstract void OnInitialize(IObjectContainer p_playerContainer);
        protected abstract void OnEnabled(IObjectContainer p_playerContainer);
        protected abstract void OnDisabled(IObjectContainer p_playerContainer);
        protected abstract void ResetData();
        protected abstract string SaveRegisterGuid();
        protected abstract void OnSave(ISaveRegisterController p_register);
        protected abstract void OnLoad(ILoadRegisterController p_register);

        protected virtual object[] GetLocalizedArgs()
        {
            return Array.Empty<object>();
        }

        public virtual void OnAfterQuestLoaded()
        {
        }

        /// <summary>
        /// SaveRegisterGuid is called again on every access.
        /// </summary>
        internal string RegisterGuid => SaveRegisterGuid();

        internal void Save(ISaveRegisterController p_register) => OnSave(p_register);

        internal void Load(ILoadRegisterController p_register) => OnLoad(p_register);

        internal void Initialize(IObjectContainer p_player)
        {
            // ResetData runs first, so state left from an earlier run is cleared before
            // OnInitialize.
            ResetData();
            OnInitialize(p_player);
        }


        internal void Enable(IObjectContainer p_player) => OnEnabled(p_player);

        internal void Disable(IObjectContainer p_player) => OnDisabled(p_player);

        public virtual string GetObjectiveText()
        {
            // For the text "Collect {0}/{1}" and args {2, 5}, this gives "Collect 2/5". With the
            // default empty args, any placeholder in the text makes string.Format throw
            // FormatException.
            return string.Format(_objectiveText.GetLocalizedString(), GetLocalizedArgs());
        }

        protected void PublishOnUpdate()
        {
            OnUpdate?.Invoke(this);
        }

        protected void PublishOnProcess()
        {
            OnProcess?.Invoke(this);
        }
    }
}
