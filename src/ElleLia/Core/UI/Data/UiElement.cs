using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.UI.Data
{
    /// <summary>
    /// A UI panel: finds its named parts and copies its element template under itself at run time.
    /// </summary>
    public class UiElement : MonoBehaviour
    {
        // An inactive part of the panel; its copies are placed beside it.
        [SerializeField]
        private GameObject _elementTemplate;

        private readonly List<GameObject> _runtimeElements = new List<GameObject>();

        public RectTransform Transform => (RectTransform)transform;

        public T GetReference<T>(string p_name)
        {
            foreach (Transform part in GetComponentsInChildren<Transform>(true))
            {
                if (part.name == p_name)
                    return part.GetComponent<T>();
            }
            return default;
        }

        public Transform AddRuntimeElement()
        {
            GameObject element = Instantiate(_elementTemplate, _elementTemplate.transform.parent);
            element.SetActive(true);
            _runtimeElements.Add(element);
            return element.transform;
        }

        public void DestroyAllRuntimeElements()
        {
            foreach (GameObject element in _runtimeElements)
                Destroy(element);
            _runtimeElements.Clear();
        }

        internal void SetElementTemplate(GameObject p_template)
        {
            _elementTemplate = p_template;
        }
    }
}
