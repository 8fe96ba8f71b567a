/*
 * Extends the extraction group config for trees with fallen-tree, stump and log prefabs, a fall
 * range and a non-negative log subtraction count. It also defines serializable data describing a
 * cuttable object and its element children. CuttingObjectData pairs a main object, its
 * large-resource type and its prefab with an element group, an element prefab and the element
 * instances, plus an optional rotation after the action. WoodcuttingObjectData adds no members and
 * gives woodcutting its own serialized type.
 */
using ElleLia.VF.LargeResources.Data;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

namespace ElleLia.VF.Extraction.Data
{
    [System.Serializable]
    [CreateAssetMenu(menuName = "Configs/Extraction/Tree Extraction Group Config",
        fileName = "Tree_Extraction_Group_Config")]
    public class TreeExtractionGroupConfigSO : ExtractionGroupConfigSO
    {
        [SerializeField]
        private GameObject _fallenTreePrefab;
        [SerializeField]
        private GameObject _stumpPrefab;
        [SerializeField]
        private GameObject _logPrefab;
        [SerializeField]
        private Vector2Int _fallRange;
        /// <summary>
        /// Min(0) keeps the Inspector value at zero or above.
        /// </summary>
        [SerializeField, Min(0)]
        private int _logsSubtraction;

        public GameObject FallenTreePrefab => _fallenTreePrefab;
        public GameObject StumpPrefab => _stumpPrefab;
        public GameObject LogPrefab => _logPrefab;
        public Vector2Int FallRange => _fallRange;
        public int LogsSubtraction => _logsSubtraction;
    }

    [System.Serializable]
    public class CuttingObjectData
    {
        [SerializeField]
        private GameObject _mainObject;
        /// <summary>
        /// Unlike _mainObject, these fields are protected, so subclasses such as
        /// WoodcuttingObjectData can read them directly.
        /// </summary>
        [SerializeField]
        protected bool _rotateAfterAction;
        [SerializeField]
        protected float _rotationOffset;
        [SerializeField]
        protected LargeResourceTypeSO _mainObjectType;
        [SerializeField]
        protected GameObject _mainObjectPrefab;
        [SerializeField]
        protected GameObject _elementsGroup;
        [SerializeField]
        protected GameObject _elementPrefab;
        [SerializeField]
        protected GameObject[] _elements;

        public bool RotateAfterAction => _rotateAfterAction;
        public float RotationOffset => _rotationOffset;
        public GameObject MainObject => _mainObject;
        public LargeResourceTypeSO MainObjectType => _mainObjectType;
        public GameObject MainObjectPrefab => _mainObjectPrefab;
        public GameObject ElementsGroup => _elementsGroup;
        public GameObject ElementPrefab => _elementPrefab;
        public GameObject[] Elements => _elements;
    }

    [System.Serializable]
    public class WoodcuttingObjectData : CuttingObjectData
    {

    }
}
