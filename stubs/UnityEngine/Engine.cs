// Host hooks for the engine stand-in (Unity has no such class): frames, prefab assets, scene unloading, and the
// bookkeeping behind messages, Destroy and FindObjectsOfType.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> s_gameObjects = new();
        private static readonly List<Component> s_components = new();
        private static readonly List<(Object Target, float Due)> s_pendingDestroys = new();
        private static readonly Dictionary<(Type, string), MethodInfo> s_messages = new();

        // Sets the frame time, calls Update on live behaviours in creation order, then carries out due destroys.
        public static void Frame(float p_deltaTime)
        {
            // The time is taken as given here, whereas Unity scales deltaTime by Time.timeScale
            // and caps it at Time.maximumDeltaTime.
            Time.deltaTime = p_deltaTime;
            Time.time += p_deltaTime;
            foreach (Component component in s_components.ToArray())
            {
                if (component is MonoBehaviour behaviour && behaviour.EnableCalled && !behaviour.IsDestroyed)
                {
                    // A frame here sends only Update, whereas Unity also calls Start once before a
                    // script's first Update and LateUpdate after all Updates.
                    SendMessage(behaviour, "Update");
                }
            }
            int index;
            while ((index = s_pendingDestroys.FindIndex(p_pending => p_pending.Due <= Time.time + 1e-4f)) >= 0)
            {
                Object target = s_pendingDestroys[index].Target;
                s_pendingDestroys.RemoveAt(index);
                DestroyNow(target);
            }
            Purge();
        }

        // The object and its children become a prefab asset: outside the scene, no messages, not found.
        public static void MarkAsAsset(GameObject p_gameObject)
        {
            p_gameObject.IsAssetRoot = true;
            RefreshTree(p_gameObject);
        }

        // Destroys every live scene object at once, forgets pending destroys (also those made while destroying)
        // and resets the time; assets stay.
        public static void UnloadScene()
        {
            s_pendingDestroys.Clear();
            foreach (GameObject gameObject in s_gameObjects.ToArray())
            {
                if (!gameObject.IsDestroyed && gameObject.transform.parent is null && !gameObject.IsAsset)
                {
                    DestroyNow(gameObject);
                }
            }
            s_pendingDestroys.Clear();
            Purge();
            Time.time = 0f;
            Time.deltaTime = 0f;
        }

        internal static void Register(GameObject p_gameObject) => s_gameObjects.Add(p_gameObject);

        internal static void Register(Component p_component) => s_components.Add(p_component);

        internal static T[] FindObjectsOfType<T>()
        {
            List<T> result = new List<T>();
            // Only components are searched here, so a GameObject type finds nothing, whereas
            // Unity's FindObjectsOfType also returns loaded GameObjects and other objects of the
            // type.
            foreach (Component component in s_components)
            {
                if (component is T match && !component.IsDestroyed && component.gameObject.IsLive
                    && !(component is Behaviour behaviour && !behaviour.Enabled))
                {
                    result.Add(match);
                }
            }
            return result.ToArray();
        }

        // Runs Awake, OnEnable or OnDisable as the behaviour's state now requires.
        internal static void Refresh(Behaviour p_behaviour)
        {
            if (p_behaviour.IsDestroyed || p_behaviour.Ending)
            {
                return;
            }
            if (!p_behaviour.Awoken && p_behaviour.gameObject.IsLive)
            {
                p_behaviour.Awoken = true;
                SendMessage(p_behaviour, "Awake");
            }
            bool enable = p_behaviour.Awoken && p_behaviour.Enabled && !p_behaviour.Ending && p_behaviour.gameObject.IsLive;
            if (enable != p_behaviour.EnableCalled)
            {
                p_behaviour.EnableCalled = enable;
                SendMessage(p_behaviour, enable ? "OnEnable" : "OnDisable");
            }
        }

        internal static void RefreshTree(GameObject p_gameObject)
        {
            foreach (Component component in p_gameObject.Components.ToArray())
            {
                if (component is Behaviour behaviour && ReferenceEquals(behaviour.gameObject, p_gameObject))
                {
                    Refresh(behaviour);
                }
            }
            foreach (Transform child in p_gameObject.transform.Children.ToArray())
            {
                RefreshTree(child.gameObject);
            }
        }

        internal static void ScheduleDestroy(Object p_target, float p_delay)
        {
            if (Object.IsAlive(p_target))
            {
                s_pendingDestroys.Add((p_target, p_delay > 0f ? Time.time + p_delay : float.NegativeInfinity));
            }
        }

        // Calls the behaviour's parameterless method of that name, of any access level, if it has one.
        private static void SendMessage(Behaviour p_behaviour, string p_message)
        {
            Type type = p_behaviour.GetType();
            if (!s_messages.TryGetValue((type, p_message), out MethodInfo method))
            {
                for (Type current = type; method == null && current != typeof(Behaviour); current = current.BaseType)
                {
                    method = current.GetMethod(p_message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_messages[(type, p_message)] = method;
            }
            try
            {
                method?.Invoke(p_behaviour, null);
            }
            catch (TargetInvocationException exception)
            {
                // The message's exception reaches the caller here and stops the loop, whereas
                // Unity logs an exception from a message and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            }
        }

        private static void DestroyNow(Object p_target)
        {
            if (!Object.IsAlive(p_target))
            {
                return;
            }
            if (p_target is GameObject gameObject)
            {
                // OnDisable on the whole tree, then OnDestroy on the whole tree, then detach and mark everything destroyed.
                EndBehaviours(gameObject.GetComponentsInChildren<Behaviour>(true));
                gameObject.transform.AttachSilently(null);
                foreach (Transform transform in gameObject.GetComponentsInChildren<Transform>(true))
                {
                    transform.gameObject.IsDestroyed = true;
                    transform.gameObject.Components.ForEach(p_component => p_component.IsDestroyed = true);
                }
                return;
            }
            if (p_target is Component component)
            {
                if (component is Behaviour behaviour)
                {
                    EndBehaviours(new[] { behaviour });
                }
                component.gameObject.Components.Remove(component);
            }
            p_target.IsDestroyed = true;
        }

        // No more Awake/OnEnable for these; OnDisable on the enabled ones, then OnDestroy on the awoken ones.
        private static void EndBehaviours(Behaviour[] p_behaviours)
        {
            foreach (Behaviour behaviour in p_behaviours)
            {
                behaviour.Ending = true;
            }
            foreach (Behaviour behaviour in p_behaviours)
            {
                if (behaviour.EnableCalled)
                {
                    behaviour.EnableCalled = false;
                    SendMessage(behaviour, "OnDisable");
                }
            }
            foreach (Behaviour behaviour in p_behaviours)
            {
                if (behaviour.Awoken)
                {
                    SendMessage(behaviour, "OnDestroy");
                }
            }
        }

        private static void Purge()
        {
            s_gameObjects.RemoveAll(p_gameObject => p_gameObject.IsDestroyed);
            s_components.RemoveAll(p_component => p_component.IsDestroyed);
        }
    }
}
