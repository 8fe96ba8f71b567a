/*
 * Keeps the scene's pickables sorted into terrain chunks, hiding or showing them as chunks are
 * deactivated or activated. Each pickable registers in the chunk containing its position and is
 * subscribed for pickup. A pickup plays the configured sound and queues the object with the
 * renewal controller. On every custom time tick the controller counts down. When a countdown
 * expires, a new pickable is created from the scheme, or from a random scheme in the group, and
 * moved to the recorded pose.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Audio.Logic;
using ElleLia.Core.Time.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Terrain.Chunks.Logic;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Analytics;

namespace ElleLia.VF.Extraction.Logic
{
    public class PickableSceneManager : LogicManager<ISceneContainer>, IPickableSceneManager
    {
        /// <summary>
        /// Exposes the chunk holder created in InitializeElement; it is unset until then.
        /// </summary>
        public IChunksHolder ChunksHolder => _chunksHolder;
        public PickableSceneConfigSO Config { get; }

        private readonly PickableRenewalController _renewalController;
        private readonly ITimeProjectManager _timeManager;

        private ISceneAudioManager _audioManager;

        private IChunksSceneManager _chunksManager;
        private ChunksHolder<Chunk> _chunksHolder;

        public PickableSceneManager(ISceneContainer p_container, PickableSceneConfigSO p_config) : base(p_container)
        {
            Config = p_config;

            // The renewal controller and time manager come from the project, so they exist at
            // construction. Scene elements are resolved later, in InitializeElement.
            _renewalController = new PickableRenewalController(Container.Project.Databases
                .GetElement<PickablesRenewalDatabaseSO>());
            _timeManager = Container.Project.GetElement<ITimeProjectManager>();
        }

        public void InitializeElement()
        {
            _audioManager = Container.GetElement<ISceneAudioManager>();

            _chunksManager = Container.GetElement<IChunksSceneManager>();
            // The chunk holder must exist before any AddPickable call, because chunk lookup
            // depends on it.
            _chunksHolder = _chunksManager.CreateChunkHolder<Chunk>();
            _chunksManager.AddManager(this);

            _renewalController.OnDataTimedOut += RenewalTimedOutHandler;
            // Renewal countdowns advance only on the time manager's custom tick, not per frame.
            _timeManager.OnCustomTick += TickHandler;
        }

        public void DisposeElement()
        {
            _chunksManager.RemoveManager(this);

            _renewalController.OnDataTimedOut -= RenewalTimedOutHandler;
            _timeManager.OnCustomTick -= TickHandler;
        }

        public bool AddPickable(IPickableObjectManager p_pickableManager)
        {
            var gameObject = p_pickableManager.Container.GameObject;
            // A position whose chunk index fails validation is not tracked. The method returns
            // false and no pickup handler is attached.
            var chunk = FindSuitableChunk(gameObject.transform.position);
            if (chunk == null)
                return false;

            var added = chunk.AddPickable(p_pickableManager);
            // The handler is attached only when the chunk accepts the pickable, and the chunk
            // refuses duplicates. Re-adding therefore does not subscribe twice.
            if (added)
                p_pickableManager.OnPicked += PickablePickedHandler;

            return added;
        }

        public bool RemovePickable(IPickableObjectManager p_pickableManager)
        {
            var gameObject = p_pickableManager.Container.GameObject;
            // The chunk is found from the current position, so removal must happen before the
            // object moves into another chunk.
            var chunk = FindSuitableChunk(gameObject.transform.position);

            if (chunk == null)
                return false;

            var removed = chunk.RemovePickable(p_pickableManager);
            if (removed)
                p_pickableManager.OnPicked -= PickablePickedHandler;

            return removed;
        }

        public GameObject GetPickablePrefab(ItemSchemeSO p_itemScheme)
        {
            // Only item data that implements IPrefabItemData can produce a pickable. Other items
            // yield null.
            if (!(p_itemScheme.Data is IPrefabItemData prefabItemData))
                return null;

            // The prefab is requested with an unknown gender and the false flag.
            var prefab = prefabItemData.GetPrefab(Gender.Unknown, false);
            return prefab;
        }

        public IPickableObjectManager CreatePickable(ItemSchemeSO p_itemScheme)
        {
            var prefab = GetPickablePrefab(p_itemScheme);
            if(prefab == null)
                return null;

            return CreatePickable(prefab);
        }

        public IPickableObjectManager CreatePickable(GameObject p_prefab)
        {
            // The prefab's root must carry an ObjectInstaller whose container has a pickable
            // manager; the lookup goes through that installer.
            return Container.InstantiatePrefab(p_prefab).GetComponent<Core.Architecture.Logic.ObjectInstaller>()
                .ObjectContainer.GetElement<IPickableObjectManager>();
        }

        private Chunk FindSuitableChunk(Vector3 p_position)
        {
            int2 index = _chunksHolder.CalculateIndex(p_position);
            // An index outside the holder is rejected rather than passed on to GetChunk.
            if (!_chunksHolder.ValidateIndex(index))
                return null;

            return _chunksHolder.GetChunk(index);
        }

        private void PickablePickedHandler(IPickableObjectManager p_pickableManager, ItemStack p_itemStack)
        {
            _audioManager.Post(Config.PickUpEvent, p_pickableManager.Container.GameObject);
            _renewalController.Add(p_pickableManager);
        }

        private void RenewalTimedOutHandler(PickableRenewalController.Data p_renewalData)
        {
            var scheme = p_renewalData.ItemScheme;
            // Random groups respawn any scheme from the group, not necessarily the one that was
            // picked.
            if (p_renewalData.Group.IsRandom)
                scheme = p_renewalData.Group.GetRandomScheme();

            var pickable = CreatePickable(scheme);
            if (pickable == null)
            {
                Debug.Log($"Cannot renew {scheme} pickable");
                return;
            }

            // The new pickable registered with the chunk of its spawn position during its own
            // initialization, so it registers again with the chunk of its place.
            RemovePickable(pickable);
            pickable.Container.GameObject.transform.SetPositionAndRotation(p_renewalData.Position, Quaternion.Euler(p_renewalData.Rotation));
            AddPickable(pickable);
        }

        public void ActivateChunks(int2[] p_chunksIndexes)
        {
            // The index array is passed by reference to the chunk lookup.
            var chunks = _chunksHolder.GetChunks(ref p_chunksIndexes);

            foreach (var chunk in chunks)
            {
                chunk.OnActive();
            }
        }

        public void DeactivateChunks(int2[] p_chunksIndexes)
        {
            var chunks = _chunksHolder.GetChunks(ref p_chunksIndexes);

            foreach (var chunk in chunks)
            {
                chunk.OnDeactive();
            }
        }

        /// <summary>
        /// Pickables need no per-frame chunk work.
        /// </summary>
        public void UpdateChunks(float p_deltaTime, int2[] p_chunksIndexes) { }

        private void TickHandler()
        {
            _renewalController.Tick();
        }

        private class Chunk : IChunk
        {
            private readonly List<IPickableObjectManager> _pickables = new List<IPickableObjectManager>(0);

            public void OnActive()
            {
                // Visibility follows chunk activity by toggling each tracked object's active
                // state.
                foreach (var pickable in _pickables)
                {
                    pickable.Container.GameObject.SetActive(true);
                }
            }

            public void OnDeactive()
            {
                foreach (var pickable in _pickables)
                {
                    pickable.Container.GameObject.SetActive(false);
                }
            }

            public void OnUpdate(float p_deltaTime) { }

            internal bool AddPickable(IPickableObjectManager p_pickableManager)
            {
                // The list scan keeps each pickable in a chunk at most once.
                if (_pickables.Contains(p_pickableManager))
                    return false;

                _pickables.Add(p_pickableManager);
                return true;
            }

            internal bool RemovePickable(IPickableObjectManager p_pickableManager)
            {
                return _pickables.Remove(p_pickableManager);
            }
        }
    }
}
