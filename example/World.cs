using System.Collections.Generic;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Audio.Logic;
using ElleLia.Core.Effects.Logic;
using ElleLia.Core.Time.Logic;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Extraction.Logic;
using ElleLia.VF.Terrain.Chunks.Logic;
using UnityEngine;
using Zenject;
using static Example.Serialized;

namespace Example
{
    /// <summary>
    /// The content a scene and its assets would hold, created in the order Unity wakes a scene:
    /// project, scene, player, then the world objects.
    /// </summary>
    public class World
    {
        public const float FrameTime = 0.02f;
        public const int TerrainLayer = 8;
        public const float LookDistance = 1.5f;

        public GameObject Project { get; private set; }
        public GameObject Scene { get; private set; }
        public GameObject Player { get; private set; }
        public Transform View { get; private set; }
        public Dictionary<string, GameObject> Objects { get; } = new Dictionary<string, GameObject>();

        public static World Build()
        {
            Engine.UnloadScene();
            LayerMask.SetLayerName(TerrainLayer, "Terrain");
            var world = new World();
            world.BuildProject();
            world.BuildScene();
            world.BuildPlayer();
            world.BuildGround();
            return world;
        }

        private void BuildProject()
        {
            var renewals = Asset<PickablesRenewalDatabaseSO>();
            renewals.Elements = new PickablesRenewalGroupSO[0];
            var time = Set(Asset<TimeProjectInstaller>(), "_config", Set(Asset<TimeProjectConfigSO>(), "_customTickSeconds", 1f));

            Project = Inactive("Project");
            var installer = Project.AddComponent<ProjectInstaller>();
            Set(installer, "_databases", new List<ScriptableObject> { renewals });
            Set(installer, "_installers", new List<ScriptableObjectInstaller> { time });
            Project.SetActive(true);
        }

        private void BuildScene()
        {
            var chunks = Set(Asset<ChunksSceneInstaller>(), "_config", Set(Set(Set(Set(Asset<ChunksSceneConfigSO>(),
                "_origin", new Vector3(-100f, 0f, -100f)), "_chunkSize", 20f), "_chunksCount", new Vector2Int(10, 10)),
                "_activeRadius", 1));
            var extraction = Set(Asset<ExtractionSceneInstaller>(), "_config", Asset<ExtractionSceneConfigSO>());
            var pickables = Set(Asset<PickableSceneInstaller>(), "_config", Asset<PickableSceneConfigSO>());

            Scene = Inactive("Scene");
            Set(Scene.AddComponent<SceneInstaller>(), "_installers", new List<ScriptableObjectInstaller>
            {
                Asset<AudioSceneInstaller>(), Asset<EffectsSceneInstaller>(), chunks, extraction, pickables,
            });
            Scene.SetActive(true);
        }

        private void BuildPlayer()
        {
            Player = Inactive("Player");
            Player.AddComponent<ObjectInstaller>();
            Player.AddComponent<PlayerInstaller>();
            View = new GameObject("View").transform;
            View.SetParent(Player.transform, false);
            View.localPosition = new Vector3(0f, 1.6f, 0f);
            Player.SetActive(true);
        }

        private void BuildGround()
        {
            var ground = new GameObject("Ground") { layer = TerrainLayer };
            var collider = ground.AddComponent<BoxCollider>();
            collider.center = new Vector3(0f, -0.5f, 0f);
            collider.size = new Vector3(200f, 1f, 200f);
        }

        private static T Asset<T>() where T : ScriptableObject => ScriptableObject.CreateInstance<T>();

        private static GameObject Inactive(string p_name)
        {
            var gameObject = new GameObject(p_name);
            gameObject.SetActive(false);
            return gameObject;
        }
    }
}
