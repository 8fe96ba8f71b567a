using System;
using UnityEngine;

namespace ElleLia.Core.UI.Data
{
    /// <summary>
    /// A UI panel: finds its named parts and copies its element template under itself at run time.
    /// </summary>
    public class UiElement : MonoBehaviour
    {
        public RectTransform Transform => (RectTransform)transform;

        public T GetReference<T>(string p_name)
        {
            throw new NotImplementedException();
        }

        public Transform AddRuntimeElement()
        {
            throw new NotImplementedException();
        }

        public void DestroyAllRuntimeElements()
        {
            throw new NotImplementedException();
        }
    }
}
