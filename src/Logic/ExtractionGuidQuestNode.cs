/*
 * A quest objective tied to one scene object, found by its serialized GUID, that completes on that
 * object's first extraction. OnInitialize resolves the GUID through IGuidSceneManager and caches
 * the object's IExtractionInteractableManager. OnEnabled then either completes at once or
 * subscribes ExtractionHandler to OnExtract. OnDisabled removes that subscription. Progress is a
 * single counter that only ever goes from 0 to 1. It is saved in register slot 0 and shown as
 * name, current and required values.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Identification.Logic;
using ElleLia.Core.Localization.Data;
using ElleLia.Core.Quests.Logic;
using ElleLia.Core.Save.Logic;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    [NodeGroup("Extraction")]
    public class ExtractionGuidQuestNode : QuestNode
    {
        #region Statics

        private static readonly string _key = "extraction";

        #endregion

        #region Fields

        [SerializeField]
        private string _guid;

        private int _counter;

        private IExtractionInteractableManager _extractionManager;

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs before OnEnabled, which depends on the manager cached here. When either lookup
        /// fails, it logs an error and leaves the manager null.
        /// </summary>
        protected override void OnInitialize(IObjectContainer p_playerContainer)
        {
            var manager = p_playerContainer.Scene.GetElement<IGuidSceneManager>();
            var extractionObject = manager.ResolveGuid(_guid);
            if (extractionObject == null)
            {
                Debug.LogError($"There is no object with guid {_guid}");
                return;
            }

            _extractionManager = extractionObject.GetElement<IExtractionInteractableManager>(false);

            if (_extractionManager == null)
            {
                Debug.LogError("Object " + extractionObject.GameObject.name + " doesnt have extraction manager");
            }
        }

        /// <summary>
        /// A missing or already destroyed target counts as done: the counter is set to 1 and both
        /// update and process are published without waiting for an event. This keeps the quest from
        /// stalling on an object that can no longer be extracted.
        /// </summary>
        protected override void OnEnabled(IObjectContainer p_playerContainer)
        {
            if (_extractionManager == null)
            {
                _counter = 1;
                PublishOnUpdate();
                PublishOnProcess();
                return;
            }

            if (_extractionManager.IsDestroyed)
            {
                _counter = 1;
                PublishOnUpdate();
                PublishOnProcess();
                return;
            }
            _extractionManager.OnExtract += ExtractionHandler;
        }

        /// <summary>
        /// The null check matches OnEnabled, which never subscribed when no manager was found.
        /// </summary>
        protected override void OnDisabled(IObjectContainer p_playerContainer)
        {
            if (_extractionManager != null)
            {
                _extractionManager.OnExtract -= ExtractionHandler;
            }
        }

        protected override void ResetData()
        {
            _counter = 0;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Any extraction of the watched object finishes the objective, so the counter is set to 1
        /// rather than incremented.
        /// </summary>
        private void ExtractionHandler(IExtractionInteractableManager p_extractionObject)
        {
            _counter = 1;
            PublishOnUpdate();
            PublishOnProcess();
        }

        /// <summary>
        /// Gives name, progress and target, for example "Tree, 0, 1" before extraction. The name is
        /// null when no manager was resolved.
        /// </summary>
        protected override object[] GetLocalizedArgs()
        {
            return new object[]
            {
                _extractionManager?.Config.Type.Name,
                Mathf.Min(_counter, 1),
                1
            };
        }

        #endregion

        #region Save/Load

        protected override string SaveRegisterGuid()
        {
            return "b3178da7-9fbf-4b16-89ef-90e10b95af71";
        }

        /// <summary>
        /// The counter uses slot 0 both here and in OnLoad, so the two must stay in step.
        /// </summary>
        protected override void OnSave(ISaveRegisterController p_register)
        {
            p_register.SetValue(0, _counter);
        }

        protected override void OnLoad(ILoadRegisterController p_register)
        {
            _counter = p_register.GetValue<int>(0);
        }

        #endregion
    }
}
