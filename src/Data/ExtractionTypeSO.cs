/*
 * Named extraction category whose display name comes from localization, or from the asset name
 * when no localized entry is set.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Localization;

namespace ElleLia.VF.Extraction.Data
{
    [CreateAssetMenu(menuName = "Configs/Extraction/Extraction Type",
        fileName = "Extraction_Type")]
    public class ExtractionTypeSO : SerializedScriptableObject
    {
        [SerializeField]
        private LocalizedString _name;

        public string Name => _name.IsEmpty ? name : _name.GetLocalizedString();
    }
}
