// Stand-in for Zenject's binding info: Zenject is not available here.
using System;
using System.Collections.Generic;

namespace Zenject
{
    internal class Binding
    {
        public Type ContractType;
        public Type ConcreteType;
        public bool HasInstance;
        public object Instance;
        public bool IsSingle;
        public bool IsNonLazy;
        public readonly List<(Type Type, object Value)> Arguments = new List<(Type Type, object Value)>();
    }
}
