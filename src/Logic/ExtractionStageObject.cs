/*
 * A serializable stage visual that can show a prefab instantiated under a given parent, a scene
 * object switched on, or both, and can hide them again.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace ElleLia.VF.Extraction.Logic
{
    [Serializable]
    public class ExtractionStageObject
    {
        [SerializeField]
        private GameObject _prefab;

        [SerializeField] 
        private GameObject _reference;

        private GameObject _runtimePrefabInstance;

        private bool HasPrefab => _prefab != null;
        
        private bool HasReference => _reference != null;

        public GameObject Prefab => _prefab;

        internal void Show(GameObject p_parent)
        {
            if(HasPrefab && p_parent != null)
            {
                // Any earlier instance is destroyed first, so repeated Show calls keep a single
                // instance per stage.
                if(_runtimePrefabInstance != null) UnityEngine.Object.Destroy(_runtimePrefabInstance);
                _runtimePrefabInstance = UnityEngine.Object.Instantiate(_prefab, p_parent.transform);
                _runtimePrefabInstance.transform.localPosition = Vector3.zero;
            }

            if(HasReference && _reference.activeInHierarchy == false)
            {
                // When the reference is the parent it is left inactive, though the prefab step
                // above has already run.
                if (_reference == p_parent)
                {
                    UnityEngine.Debug.LogError($"Reference in \"{_reference.name}\" is same as parent!");
                    return;
                }
                
                _reference.SetActive(true);
            }
        }

        internal void Hide()
        {
            if(HasPrefab && _runtimePrefabInstance != null)
                UnityEngine.Object.Destroy(_runtimePrefabInstance);
            if(HasReference && _reference.activeInHierarchy)
                _reference.SetActive(false);
        }
    }
}
