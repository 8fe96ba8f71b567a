/*
 * Scene installer that constructs a WindlassWellObjectManager from the serialized stage config,
 * the inherited stage data and the installer of the linked water object.
 */
using UnityEngine;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Settlement.Data;
using ElleLia.VF.Settlement.Logic;
using ElleLia.VF.LargeResources.Logic;

namespace ElleLia.VF.Extraction.Logic
{
    public class WindlassWellObjectInstaller : WorkStationStageInstaller
    {
        [SerializeField] 
        private WorkStationStageConfigSO _config;

        [SerializeField] 
        private ObjectInstaller _waterInstaller;

        public override void Install()
        {
            // The water installer is passed rather than its manager, which is resolved later in
            // OnInitialized.
            new WindlassWellObjectManager(Container, _config, _stageData, _waterInstaller);
        }
    }
}
