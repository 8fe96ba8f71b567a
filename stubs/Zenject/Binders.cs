// Stand-in for Zenject's fluent binder chain: Zenject is not available here.
using System;
using System.Collections.Generic;

namespace Zenject
{
    internal class Binding
    {
        public Type ContractType;
        /// <summary>
        /// Stays null unless To is called, and with no FromInstance either, resolving such a
        /// binding fails in this stub, unlike Zenject, which builds the contract type itself when
        /// To is left out.
        /// </summary>
        public Type ConcreteType;
        public object Instance;
        public bool IsSingle;
        public bool IsNonLazy;
        public readonly List<(Type Type, object Value)> Arguments = new();
    }

    public class IfNotBoundBinder
    {
        internal readonly Binding Binding;

        internal IfNotBoundBinder(Binding binding)
        {
            Binding = binding;
        }
    }

    public class NonLazyBinder : IfNotBoundBinder
    {
        internal NonLazyBinder(Binding binding) : base(binding) { }

        public IfNotBoundBinder NonLazy()
        {
            Binding.IsNonLazy = true;
            return this;
        }
    }

    public class ArgConditionCopyNonLazyBinder : NonLazyBinder
    {
        internal ArgConditionCopyNonLazyBinder(Binding binding) : base(binding) { }

        public NonLazyBinder WithArguments<T>(T param)
        {
            Binding.Arguments.Add((typeof(T), param));
            return this;
        }
    }

    public class ConcreteIdArgConditionCopyNonLazyBinder : ArgConditionCopyNonLazyBinder
    {
        internal ConcreteIdArgConditionCopyNonLazyBinder(Binding binding) : base(binding) { }
    }

    public class ScopeConcreteIdArgConditionCopyNonLazyBinder : ConcreteIdArgConditionCopyNonLazyBinder
    {
        internal ScopeConcreteIdArgConditionCopyNonLazyBinder(Binding binding) : base(binding) { }

        public ConcreteIdArgConditionCopyNonLazyBinder AsSingle()
        {
            Binding.IsSingle = true;
            return this;
        }
    }

    public class FromBinderGeneric<TContract> : ScopeConcreteIdArgConditionCopyNonLazyBinder
    {
        internal FromBinderGeneric(Binding binding) : base(binding) { }
    }

    public class ConcreteBinderGeneric<TContract> : IfNotBoundBinder
    {
        internal ConcreteBinderGeneric(Binding binding) : base(binding) { }

        public FromBinderGeneric<TConcrete> To<TConcrete>() where TConcrete : TContract
        {
            Binding.ConcreteType = typeof(TConcrete);
            return new FromBinderGeneric<TConcrete>(Binding);
        }

        public ScopeConcreteIdArgConditionCopyNonLazyBinder FromInstance(TContract instance)
        {
            Binding.Instance = instance;
            return new ScopeConcreteIdArgConditionCopyNonLazyBinder(Binding);
        }
    }

    public class ConcreteIdBinderGeneric<TContract> : ConcreteBinderGeneric<TContract>
    {
        internal ConcreteIdBinderGeneric(Binding binding) : base(binding) { }
    }
}
