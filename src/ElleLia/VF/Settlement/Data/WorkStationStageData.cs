using System;
using UnityEngine;
using UnityEngine.Localization;

namespace ElleLia.VF.Settlement.Data
{
    /// <summary>
    /// Per-object data of a work station stage.
    /// </summary>
    [Serializable]
    public class WorkStationStageData
    {
        [SerializeField]
        private LocalizedString _name;

        public string Name => _name.GetLocalizedString();
    }
}
