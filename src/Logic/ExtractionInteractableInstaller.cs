/*
 * Base Unity installer for extraction objects. It needs a Surface component on the same object and
 * creates its manager through the subclass's CreateManager, using the serialized config and stage
 * objects.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Terrain.Data;
using UnityEngine;
using UnityEngine.Serialization;

namespace ElleLia.VF.Extraction.Logic
{
    [RequireComponent(typeof(Surface))]
    public abstract class ExtractionInteractableInstaller<TManager, TConfig> : ObjectContainerInstaller
        where TManager : ExtractionInteractableManager
        where TConfig : ExtractionGroupConfigSO
    {
        [SerializeField]
        protected TConfig Config;
        [SerializeField]
        protected List<ExtractionStageObject> StagesObjects = new ();

        protected abstract TManager CreateManager();
        
        private bool ConfigIsNull => Config == null;
        public TManager Manager { get; private set; }
        
        public event Action OnInitialize;

        /// <summary>
        /// Creates the manager once; later calls return early, so OnInitialize fires only on the
        /// first install and handlers added afterwards never see it.
        /// </summary>
        public override void Install()
        {
            if (Manager != null)
                return;

            Manager = CreateManager();
            OnInitialize?.Invoke();
        }

        private void ConfigChangedHandler()
        {
        }
    }
}
