using System;
using System.Collections.Generic;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Element list shared by every container kind; elements keep the order they were added in.
    /// </summary>
    public abstract class ElementsContainer : IContainer
    {
        private readonly List<object> _elements = new List<object>();

        public IReadOnlyList<object> Elements => _elements;

        public T GetElement<T>(bool p_required = false)
        {
            foreach (object element in _elements)
            {
                if (element is T found)
                    return found;
            }

            if (p_required)
                throw new InvalidOperationException($"{GetType().Name} has no element of type {typeof(T).Name}.");
            return default;
        }

        public void AddElement(object p_element)
        {
            _elements.Add(p_element);
        }
    }
}
