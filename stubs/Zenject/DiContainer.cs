// Stand-in for Zenject.DiContainer: Zenject is not available here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenject
{
    public class DiContainer
    {
        private const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly DiContainer _parentContainer;
        private readonly List<Binding> _bindings = new List<Binding>();
        private readonly HashSet<Binding> _bindingsInCreation = new HashSet<Binding>();

        public DiContainer() : this(null)
        {
        }

        public DiContainer(DiContainer parentContainer)
        {
            _parentContainer = parentContainer;
            BindInstance(this);
        }

        public ConcreteIdBinderGeneric<TContract> Bind<TContract>()
        {
            Binding binding = new Binding { ContractType = typeof(TContract) };
            _bindings.Add(binding);
            return new ConcreteIdBinderGeneric<TContract>(binding);
        }

        public void BindInstance<T>(T instance)
        {
            Bind<T>().FromInstance(instance);
        }

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            for (DiContainer container = this; container != null; container = container._parentContainer)
            {
                Binding binding = container._bindings.FirstOrDefault(p_binding => p_binding.ContractType == type);
                if (binding != null)
                {
                    return container.GetInstance(binding);
                }
            }
            throw new ZenjectException($"Unable to resolve '{type}': nothing is bound to it.");
        }

        public void Inject(object injectable)
        {
            for (Type type = injectable.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(MemberFlags).Where(p_field => p_field.IsDefined(typeof(InjectAttribute))))
                {
                    field.SetValue(injectable, Resolve(field.FieldType));
                }
                foreach (PropertyInfo property in type.GetProperties(MemberFlags).Where(p_property => p_property.IsDefined(typeof(InjectAttribute))))
                {
                    property.SetValue(injectable, Resolve(property.PropertyType));
                }
            }
        }

        public void ResolveRoots()
        {
            for (int i = 0; i < _bindings.Count; i++)
            {
                if (_bindings[i].IsNonLazy)
                {
                    GetInstance(_bindings[i]);
                }
            }
        }

        private object GetInstance(Binding binding)
        {
            if (binding.HasInstance)
            {
                return binding.Instance;
            }
            if (binding.ConcreteType == null)
            {
                throw new ZenjectException($"The binding of '{binding.ContractType}' has no To<> or FromInstance.");
            }
            if (!_bindingsInCreation.Add(binding))
            {
                throw new ZenjectException($"Circular dependency while creating '{binding.ConcreteType}'.");
            }
            try
            {
                object instance = Instantiate(binding);
                if (binding.IsSingle)
                {
                    binding.HasInstance = true;
                    binding.Instance = instance;
                }
                return instance;
            }
            finally
            {
                _bindingsInCreation.Remove(binding);
            }
        }

        private object Instantiate(Binding binding)
        {
            ConstructorInfo constructor = binding.ConcreteType.GetConstructors()
                .OrderByDescending(p_constructor => p_constructor.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
            {
                throw new ZenjectException($"'{binding.ConcreteType}' has no public constructor.");
            }
            List<(Type Type, object Value)> unusedArguments = new List<(Type Type, object Value)>(binding.Arguments);
            object[] values = constructor.GetParameters().Select(p_parameter =>
            {
                int index = unusedArguments.FindIndex(p_argument => p_parameter.ParameterType.IsAssignableFrom(p_argument.Type));
                if (index < 0)
                {
                    return Resolve(p_parameter.ParameterType);
                }
                object value = unusedArguments[index].Value;
                unusedArguments.RemoveAt(index);
                return value;
            }).ToArray();
            object instance = constructor.Invoke(values);
            Inject(instance);
            return instance;
        }
    }
}
