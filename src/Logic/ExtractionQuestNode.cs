/*
 * A quest objective that counts extractions reported by the scene-wide IExtractionSceneManager and
 * completes after a set amount. It matches either a whole extraction type, when no group config is
 * set, or one specific group config by reference. The manager is cached in OnInitialize, and
 * OnEnabled/OnDisabled add and remove the OnExtraction subscription, so initialization must come
 * first. The counter is saved in register slot 0. After a quest load, a group target that is gone
 * or destroyed completes the objective outright.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Localization.Data;
using ElleLia.Core.Quests.Logic;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Terrain.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    [NodeGroup("Extraction")]
    public class ExtractionQuestNode : QuestNode
    {
        #region Statics

        private static readonly string _key = "extraction";

        #endregion

        #region Fields

        [SerializeField]
        private ExtractionTypeSO _extractionType;

        [SerializeField]
        private ExtractionGroupConfigSO _groupConfig;

        /// <summary>
        /// Kept at least 1 in the inspector; it is both the completion threshold and the shown
        /// target.
        /// </summary>
        [SerializeField]
        [Min(1)]
        private int _amount = 1;

        private int _counter;

        private IExtractionSceneManager _extractionManager;

        #endregion

        #region Private Methods

        protected override void OnInitialize(IObjectContainer p_playerContainer)
        {
            _extractionManager = p_playerContainer.Scene.GetElement<IExtractionSceneManager>();
        }

        protected override void OnEnabled(IObjectContainer p_playerContainer)
        {
            _extractionManager.OnExtraction += ExtractionHandler;
        }

        protected override void OnDisabled(IObjectContainer p_playerContainer)
        {
            _extractionManager.OnExtraction -= ExtractionHandler;
        }

        protected override void ResetData()
        {
            _counter = 0;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// With a group config set, only extractions whose Config is that same asset count;
        /// otherwise any object whose config type equals _extractionType counts. Each match
        /// publishes progress, and process is published once the counter reaches the amount, for
        /// example on the third match when the amount is 3.
        /// </summary>
        private void ExtractionHandler(IExtractionInteractableManager p_extractionObject)
        {
            if ((_groupConfig == null && p_extractionObject.Config.Type == _extractionType) ||
                p_extractionObject.Config == _groupConfig)
            {
                // The counter can pass the amount, because matches keep counting after completion;
                // GetLocalizedArgs clamps it for display.
                _counter++;
                PublishOnUpdate();
                if (_counter >= _amount)
                {
                    PublishOnProcess();
                }
            }
        }

        /// <summary>
        /// The type name comes from _extractionType when set, otherwise from the group config's
        /// type. With an amount of 3, a counter of 5 shows as 3 of 3.
        /// </summary>
        protected override object[] GetLocalizedArgs()
        {
            return new object[]
            {
                _extractionType != null ? _extractionType.Name : _groupConfig.Type.Name,
                Mathf.Min(_counter, _amount),
                _amount
            };
        }

        #endregion

        #region Save/Load

        protected override string SaveRegisterGuid()
        {
            return "b3178da7-9fbf-4b16-89ef-90e10b95af71";
        }

        protected override void OnSave(ISaveRegisterController p_register)
        {
            p_register.SetValue(0, _counter);
        }

        protected override void OnLoad(ILoadRegisterController p_register)
        {
            _counter = p_register.GetValue<int>(0);
        }

        /// <summary>
        /// Only group-based objectives are checked here. A group object that can't be found or is
        /// destroyed was already used up, so the counter is forced to the amount and completion is
        /// published.
        /// </summary>
        public override void OnAfterQuestLoaded()
        {
            base.OnAfterQuestLoaded();

            if (_groupConfig == null)
            {
                return;
            }

            var obj = _extractionManager.FindObjectByGroup(_groupConfig);
            if (obj == null || obj.IsDestroyed)
            {
                _counter = _amount;
                PublishOnUpdate();

                if (_counter >= _amount)
                {
                    PublishOnProcess();
                }
            }
        }

        #endregion
    }
}
