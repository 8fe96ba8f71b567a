// Part of the engine stand-in: Object.Instantiate's copying, done the way Unity's serializer copies objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags DeclaredFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Unity's serializer stops nesting serializable class values at this depth.
        private const int MaxDepth = 10;

        private static readonly Assembly s_engineAssembly = typeof(Object).Assembly;

        // GameObjects and components only (their tree is copied).
        public static T Instantiate<T>(T p_original, Transform p_parent, bool p_placeInWorld, Vector3 p_position, Quaternion p_rotation)
            where T : Object
        {
            // A ScriptableObject or other object that is neither a GameObject nor a component
            // fails this cast here, while Unity's Instantiate clones it.
            GameObject source = p_original as GameObject ?? ((Component)(Object)p_original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = new GameObject(source.name + "(Clone)");
            root.IsAssetRoot = true;
            CopyTree(source, root, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), copies, 0);
                }
            }
            root.transform.SetParent(p_parent, false);
            if (p_placeInWorld)
            {
                root.transform.SetPositionAndRotation(p_position, p_rotation);
            }
            root.IsAssetRoot = false;
            Engine.RefreshTree(root);
            return (T)copies[p_original];
        }

        private static void CopyTree(GameObject p_source, GameObject p_copy, Dictionary<Object, Object> p_copies)
        {
            p_copies[p_source] = p_copy;
            p_copy.layer = p_source.layer;
            p_copy.SetActiveSilently(p_source.activeSelf);
            foreach (Component component in p_source.Components)
            {
                Component copy = p_copy.AddComponentSilently(component.GetType());
                p_copies[component] = copy;
                if (component is Behaviour behaviour)
                {
                    ((Behaviour)copy).Enabled = behaviour.Enabled;
                }
            }
            Transform transform = p_copy.transform;
            transform.localPosition = p_source.transform.localPosition;
            transform.localRotation = p_source.transform.localRotation;
            transform.localScale = p_source.transform.localScale;
            foreach (Transform child in p_source.transform.Children)
            {
                GameObject childCopy = new GameObject(child.name);
                childCopy.transform.AttachSilently(transform);
                CopyTree(child.gameObject, childCopy, p_copies);
            }
        }

        // Copies the serialized fields of p_type and its bases (every field for the engine's own types).
        private static void CopyFields(object p_source, object p_copy, Type p_type, Dictionary<Object, Object> p_copies, int p_depth)
        {
            for (Type type = p_type; type != null && type != typeof(Component) && type != typeof(Behaviour); type = type.BaseType)
            {
                bool engineType = type.Assembly == s_engineAssembly;
                foreach (FieldInfo field in type.GetFields(DeclaredFields))
                {
                    if (engineType ? !typeof(Delegate).IsAssignableFrom(field.FieldType) : IsSerialized(field))
                    {
                        field.SetValue(p_copy, CopyValue(field.GetValue(p_source), p_copies, p_depth));
                    }
                }
            }
        }

        private static bool IsSerialized(FieldInfo p_field) =>
            !p_field.IsInitOnly && !p_field.IsDefined(typeof(NonSerializedAttribute), false)
            && (p_field.IsPublic || p_field.IsDefined(typeof(SerializeField), false))
            && IsSerializableType(p_field.FieldType);

        private static bool IsSerializableType(Type p_type)
        {
            if (p_type.IsArray)
            {
                return p_type.GetArrayRank() == 1 && IsSerializableType(p_type.GetElementType());
            }
            if (p_type.IsGenericType && p_type.GetGenericTypeDefinition() == typeof(List<>))
            {
                // Nested collections such as List<List<int>> or int[][] count as serializable here
                // and are copied, whereas Unity's serializer does not serialize them, so Unity's
                // Instantiate does not copy them.
                return IsSerializableType(p_type.GetGenericArguments()[0]);
            }
            return p_type.IsPrimitive || p_type.IsEnum || p_type == typeof(string) || typeof(Object).IsAssignableFrom(p_type)
                || (p_type.Assembly == s_engineAssembly && !typeof(Delegate).IsAssignableFrom(p_type)) || IsMarkedSerializable(p_type);
        }

        // [Serializable] types of the game and the libraries (the runtime's own, delegates included, are not Unity-serializable).
        private static bool IsMarkedSerializable(Type p_type) =>
            p_type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(p_type)
            && !(p_type.Namespace ?? string.Empty).StartsWith("System");

        // Scene objects of the copied tree become their copies, other objects (assets) are shared,
        // lists, arrays and serializable class or struct values are copied.
        private static object CopyValue(object p_value, Dictionary<Object, Object> p_copies, int p_depth)
        {
            if (p_value is Object unityObject)
            {
                return p_copies.TryGetValue(unityObject, out Object copy) ? copy : unityObject;
            }
            if (p_value == null || p_value is string || p_depth > MaxDepth)
            {
                return p_value;
            }
            Type type = p_value.GetType();
            if (type.IsPrimitive || type.IsEnum || (type.IsValueType && type.Assembly == s_engineAssembly))
            {
                return p_value;
            }
            if (p_value is Array array)
            {
                Array arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int index = 0; index < array.Length; index++)
                {
                    arrayCopy.SetValue(CopyValue(array.GetValue(index), p_copies, p_depth + 1), index);
                }
                return arrayCopy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList listCopy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)p_value)
                {
                    listCopy.Add(CopyValue(item, p_copies, p_depth + 1));
                }
                return listCopy;
            }
            if (!IsMarkedSerializable(type))
            {
                return p_value;
            }
            // The copy takes the value's runtime type, so a derived instance in a field declared
            // as its base stays derived here, whereas Unity's serializer without
            // SerializeReference copies it as the declared type.
            object valueCopy = type.IsValueType ? RuntimeHelpers.GetObjectValue(p_value) : CreateEmpty(type);
            CopyFields(p_value, valueCopy, type, p_copies, p_depth + 1);
            return valueCopy;
        }

        // As Unity's serializer does for new components and assets: serialized lists, arrays and
        // serializable class values of game types are never null.
        public static void FillNullSerialized(object p_object, int p_depth = 0)
        {
            for (Type type = p_object.GetType(); type != null && type.Assembly != s_engineAssembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(DeclaredFields))
                {
                    Type fieldType = field.FieldType;
                    if (field.GetValue(p_object) != null || !IsSerialized(field) || typeof(Object).IsAssignableFrom(fieldType)
                        || fieldType == typeof(string) || fieldType.IsValueType || p_depth > MaxDepth)
                    {
                        continue;
                    }
                    object value = fieldType.IsArray ? Array.CreateInstance(fieldType.GetElementType(), 0) : CreateEmpty(fieldType);
                    field.SetValue(p_object, value);
                    if (!fieldType.IsArray && !(value is IList))
                    {
                        FillNullSerialized(value, p_depth + 1);
                    }
                }
            }
        }

        private static object CreateEmpty(Type p_type) =>
            p_type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(p_type, true)
                : RuntimeHelpers.GetUninitializedObject(p_type);
    }
}
