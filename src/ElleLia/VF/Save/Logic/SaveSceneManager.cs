/*
 * Builds a SaveFile from the scene, writes it with System.Text.Json and reads it back in a fixed
 * order. Placed objects come from the guid scene manager: those whose GameObject is gone are
 * listed as destroyed, and the rest keep their registers under their guid. Live copies of
 * configured prefabs are stored by prefab name and a ten-float transform. Loading destroys the
 * listed objects, loads scene and project elements, re-creates the copies, fills each object's
 * elements from registers matched by id, then loads effects and quests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Effects.Logic;
using ElleLia.Core.Identification.Logic;
using ElleLia.Core.Quests.Logic;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Save.Data;
using UnityEngine;

namespace ElleLia.VF.Save.Logic
{
    /// <summary>
    /// Saves the scene to one JSON file and loads it back: placed objects by guid, spawned ones by
    /// prefab and place, then the effects and the quests.
    /// </summary>
    public class SaveSceneManager : LogicManager<ISceneContainer>
    {
        /// <summary>
        /// Writes indented JSON and leaves out properties that hold their default, such as a null
        /// Guid on a spawned object or a null Prefab on a placed one.
        /// </summary>
        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
            { WriteIndented = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault };

        private readonly SaveSceneConfigSO _config;

        public SaveSceneManager(ISceneContainer p_container, SaveSceneConfigSO p_config) : base(p_container)
        {
            _config = p_config;
        }

        private IReadOnlyDictionary<string, IObjectContainer> Placed => Container.GetElement<IGuidSceneManager>(true).Objects;
        private EffectsSceneManager Effects => Container.GetElement<EffectsSceneManager>(true);
        private QuestsPlayerManager Quests => Container.Project.Player.GetElement<QuestsPlayerManager>(true);
        /// <summary>
        /// Scene elements come before project elements, and both save into one Elements list, so
        /// when an id is shared both load from the first matching register.
        /// </summary>
        private IEnumerable<object> Elements => Container.Elements.Concat(Container.Project.Elements);

        public void Save(string p_path)
        {
            // Unity's == reports a destroyed object as null, so destroyed placed objects are
            // listed only by guid; live ones without any savable register are left out.
            var file = new SaveFile
            {
                Destroyed = Placed.Where(p_pair => p_pair.Value.GameObject == null).Select(p_pair => p_pair.Key).ToList(),
                Elements = SaveElements(Elements),
                Objects = Placed.Where(p_pair => p_pair.Value.GameObject != null)
                    .Select(p_pair => new SavedObject { Guid = p_pair.Key, Registers = SaveElements(p_pair.Value.Elements) })
                    .Where(p_saved => p_saved.Registers.Count > 0).ToList(),
            };
            // Spawned copies are picked out by the prefab they came from; the cast requires every
            // scene object to be an ObjectContainer.
            foreach (ObjectContainer container in Container.Objects.Where(p_object => _config.Prefabs.Contains(((ObjectContainer)p_object).Prefab)))
            {
                var transform = container.GameObject.transform;
                // Place layout: position x, y, z at 0–2, rotation quaternion x, y, z, w at 3–6,
                // local scale at 7–9; Spawn reads the same indexes back.
                var (position, rotation, scale) = (transform.position, transform.rotation, transform.localScale);
                file.Objects.Add(new SavedObject
                {
                    Prefab = container.Prefab.name,
                    Place = new[] { position.x, position.y, position.z, rotation.x, rotation.y, rotation.z, rotation.w, scale.x, scale.y, scale.z },
                    Registers = SaveElements(container.Elements),
                });
            }
            // Effects and quests save into their own named registers, outside the element lists.
            file.Effects = Register("effects", Effects.Save);
            file.Quests = Register("quests", Quests.Save);
            File.WriteAllText(p_path, JsonSerializer.Serialize(file, s_options));
        }

        public void Load(string p_path)
        {
            if (!File.Exists(p_path))
            {
                Debug.LogError($"There is no save file {p_path}");
                return;
            }

            var file = JsonSerializer.Deserialize<SaveFile>(File.ReadAllText(p_path));
            // Each listed guid must still be in the guid manager; Unity carries out Destroy later
            // in the frame, not right away.
            file.Destroyed.ForEach(p_guid => Object.Destroy(Placed[p_guid].GameObject));
            LoadElements(Elements, file.Elements);
            // ToList runs every Spawn before any register is loaded, so all copies exist first; a
            // null Prefab marks a placed object found by its guid.
            foreach (var (saved, container) in file.Objects.Select(p_saved => (p_saved, p_saved.Prefab == null ? Placed[p_saved.Guid] : Spawn(p_saved))).ToList())
                LoadElements(container.Elements, saved.Registers);
            Effects.Load(file.Effects);
            Quests.Load(file.Quests);
        }

        private IObjectContainer Spawn(SavedObject p_saved)
        {
            var place = p_saved.Place;
            // The prefab is matched by name, so configured prefabs need distinct names, and First
            // throws when no prefab has the saved name.
            var copy = Container.InstantiatePrefab(_config.Prefabs.First(p_prefab => p_prefab.name == p_saved.Prefab),
                new Vector3(place[0], place[1], place[2]), new Quaternion(place[3], place[4], place[5], place[6]));
            copy.transform.localScale = new Vector3(place[7], place[8], place[9]);
            return copy.GetContainer();
        }

        private static List<SaveRegister> SaveElements(IEnumerable<object> p_elements)
        {
            // An element is written only when CanSaveObject and NeedObjectToBeSave both allow it;
            // the latter is true unless an implementer overrides it.
            return p_elements.OfType<ISavableObjectManager>().Where(p_element => p_element.CanSaveObject && p_element.NeedObjectToBeSave())
                .Select(p_element => Register(p_element.SaveRegisterID, p_element.Save)).ToList();
        }

        private static SaveRegister Register(string p_id, System.Action<SaveRegister> p_save)
        {
            // The register gets its id before the save callback fills it, so each element's data
            // sits under its own SaveRegisterID.
            var register = new SaveRegister { Id = p_id };
            p_save(register);
            return register;
        }

        private static void LoadElements(IEnumerable<object> p_elements, List<SaveRegister> p_registers)
        {
            foreach (var element in p_elements.OfType<ISavableObjectManager>())
            {
                // An element with no matching register keeps its current state; with duplicate
                // ids, the first register wins.
                var register = p_registers.Find(p_register => p_register.Id == element.SaveRegisterID);
                if (register != null)
                    element.Load(register);
            }
        }

        private class SaveFile
        {
            /// <summary>
            /// Guids of placed objects that were already destroyed when the game was saved.
            /// </summary>
            public List<string> Destroyed { get; set; }
            public List<SaveRegister> Elements { get; set; }
            public List<SavedObject> Objects { get; set; }
            public SaveRegister Effects { get; set; }
            public SaveRegister Quests { get; set; }
        }

        // Guid for a placed object; prefab name and place (position, rotation, scale) for a spawned one.
        private class SavedObject
        {
            public string Guid { get; set; }
            public string Prefab { get; set; }
            public float[] Place { get; set; }
            public List<SaveRegister> Registers { get; set; }
        }
    }
}
