/*
 * Adds the serialized water visual object to the standard water manager construction; that manager
 * hides this object on depletion and shows it on regeneration.
 */
using ElleLia.VF.Extraction.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    internal class WaterCollectableInteractableInstaller : ExtractionInteractableInstaller<WaterCollectableInteractableManager, WaterExtractionGroupConfigSO>
    {
        #region Fields

        [SerializeField]
        private GameObject _waterGameObject;

        #endregion

        #region Private Methods

        protected override WaterCollectableInteractableManager CreateManager()
        {
            return new WaterCollectableInteractableManager(Container, Config, StagesObjects, _waterGameObject);
        }

        #endregion
    }
}
