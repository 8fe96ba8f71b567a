/*
 * Scene-wide extraction settings kept in one asset. It holds a generic pickable prefab, the
 * extraction efficiency effect definition, the collect animation and three Wwise events, plus a
 * table of colour thresholds that is exposed only inside the assembly.
 */
using ElleLia.Core.Animator.Data;
using ElleLia.Utility;
using Sirenix.OdinInspector;
using UnityEngine;
using Event = AK.Wwise.Event;

namespace ElleLia.VF.Extraction.Data
{
    [System.Serializable]
    [CreateAssetMenu(menuName = "Configs/Extraction/Extraction Scene Config", 
        fileName = "Extraction_Scene_Config")]
    public class ExtractionSceneConfigSO : ScriptableObject
    {
        /// <summary>
        /// The default thresholds run from Max 150 down to 0 in strictly descending order, each
        /// paired with an opaque colour. Serialized asset data replaces these defaults.
        /// </summary>
        [SerializeField]
        ColorRange[] _colorsRange = {
                new ColorRange
                {
                    Max = 150,
                    Color = new Color32(0, 102, 0, 255),
                },
                new ColorRange
                {
                    Max = 89,
                    Color = new Color32(0, 230, 0, 255),
                },
                new ColorRange
                {
                    Max = 79,
                    Color = new Color32(204, 122, 0, 255),
                },
                new ColorRange
                {
                    Max = 60,
                    Color = new Color32(255, 163, 26, 255),
                },
                new ColorRange
                {
                    Max = 40,
                    Color = new Color32(230, 230, 0, 255),
                },
                new ColorRange
                {
                    Max = 20,
                    Color = new Color32(179, 45, 0, 255),
                },
                new ColorRange
                {
                    Max = 0,
                    Color = new Color32(255, 51, 0, 255),
                },
        };
        [SerializeField]
        private GameObject _genericPickablePrefab;
        [SerializeField]
        private ExtractionEfficiencyEffectDefinitionSO _extractionEfficiencyEffectDef;
        [SerializeField]
        private AnimationActionSO _collectAnimationDefinition;
        //Wwise event
        [SerializeField]
        private Event _destroyEvent;
        [SerializeField]
        private Event _extractEvent;
        [SerializeField]
        private Event _pickEvent;

        public GameObject GenericPickablePrefab => _genericPickablePrefab;
        public ExtractionEfficiencyEffectDefinitionSO ExtractionEfficiencyEffectDef => _extractionEfficiencyEffectDef;
        public AnimationActionSO CollectAnimationDefinition => _collectAnimationDefinition;
        /// <summary>
        /// This is internal because ColorRange is itself internal, and a public property of that
        /// type would not compile.
        /// </summary>
        internal ColorRange[] ColorsRange => _colorsRange;

        public Event DestroyEvent => _destroyEvent;

        public Event ExtractEvent => _extractEvent;

        public Event PickEvent => _pickEvent;
    }

    /// <summary>
    /// Pairs an upper threshold with a colour. The fields are public so Unity serializes them
    /// without attributes.
    /// </summary>
    [System.Serializable]
    internal class ColorRange
    {
        public float Max;

        public Color32 Color;
    }
}
