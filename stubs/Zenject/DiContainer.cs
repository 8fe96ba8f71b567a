// Stand-in for Zenject.DiContainer: Zenject is not available here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenject
{
    public class DiContainer
    {
        private readonly DiContainer _parentContainer;
        private readonly List<Binding> _bindings = new();

        public DiContainer(DiContainer parentContainer = null)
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

        public void BindInstance<T>(T instance) => Bind<T>().FromInstance(instance);

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            for (DiContainer container = this; container != null; container = container._parentContainer)
            {
                // With several bindings for one type the first one made is used in this stub,
                // unlike Zenject, which throws when Resolve finds more than one match.
                Binding binding = container._bindings.FirstOrDefault(p_binding => p_binding.ContractType == type);
                if (binding != null)
                {
                    return container.GetInstance(binding);
                }
            }
            throw new InvalidOperationException($"Unable to resolve '{type}': nothing is bound to it.");
        }

        public void Inject(object injectable)
        {
            for (Type type = injectable.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only fields are filled in this stub; Zenject also injects [Inject]
                    // properties and methods.
                    if (field.IsDefined(typeof(InjectAttribute)))
                    {
                        field.SetValue(injectable, Resolve(field.FieldType));
                    }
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
            if (binding.Instance != null)
            {
                return binding.Instance;
            }
            object instance = Instantiate(binding);
            if (binding.IsSingle)
            {
                binding.Instance = instance;
            }
            return instance;
        }

        // The longest public constructor: each parameter takes the first unused WithArguments value of its type,
        // else is resolved.
        private object Instantiate(Binding binding)
        {
            ConstructorInfo constructor = binding.ConcreteType.GetConstructors().OrderByDescending(p_constructor => p_constructor.GetParameters().Length).First();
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
