/*
 * Keeps one List<T> per type argument, boxed as object in a dictionary. Any of the three public
 * methods creates that list the first time its type is used.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Detection.Logic
{
    /// <summary>
    /// Keeps the detectable elements added under each type until they are removed.
    /// </summary>
    public class DetectionSceneManager : LogicManager<ISceneContainer>, IDetectionSceneManager
    {
        private readonly Dictionary<Type, object> _elements = new Dictionary<Type, object>();

        public DetectionSceneManager(ISceneContainer p_container) : base(p_container)
        {
        }

        /// <summary>
        /// Elements are keyed by the type argument, not by the element's runtime type. An element
        /// added under a derived type is not in the list of its base interface. Duplicates are
        /// kept, and removing an absent element does nothing.
        /// </summary>
        public void AddDetectableElement<T>(T p_element)
        {
            GetElements<T>().Add(p_element);
        }

        public void RemoveDetectableElement<T>(T p_element)
        {
            GetElements<T>().Remove(p_element);
        }

        public IReadOnlyList<T> GetDetectableElements<T>()
        {
            // Returns the live list, so later adds and removes show up in it.
            return GetElements<T>();
        }

        private List<T> GetElements<T>()
        {
            if (!_elements.TryGetValue(typeof(T), out var elements))
                _elements[typeof(T)] = elements = new List<T>();
            return (List<T>)elements;
        }
    }
}
