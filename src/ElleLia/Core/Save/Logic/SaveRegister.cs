/*
 * Stores every value as a string keyed by uint and rebuilds the typed value on read, while nested
 * runtime registers hold the state of parts of the same element. Subscribe callbacks run at once
 * instead of being kept, so a save callback fills its register as soon as it is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.Json.Serialization;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Data;

namespace ElleLia.Core.Save.Logic
{
    /// <summary>
    /// Values of one saved element by key, with its nested runtime registers; written to and read
    /// from the save file as plain data.
    /// </summary>
    [Serializable]
    public class SaveRegister : ISaveRegisterController, ILoadRegisterController
    {
        public string Id { get; set; }
        public Guid RuntimeId { get; set; }
        public string DefinitionGuid { get; set; }
        public Dictionary<uint, string> Values { get; set; } = new Dictionary<uint, string>();
        public List<SaveRegister> Runtime { get; set; } = new List<SaveRegister>();

        /// <summary>
        /// A new instance is built from DefinitionGuid on each read and is kept out of JSON.
        /// </summary>
        [JsonIgnore]
        public RegisterDefinition Definition => new RegisterDefinition(DefinitionGuid);

        public void SetValue<T>(uint p_key, T p_value, bool p_overwrite = false)
        {
            // Without p_overwrite a key can be written once, so saving twice into the same
            // register throws.
            if (!p_overwrite && Values.ContainsKey(p_key))
                throw new InvalidOperationException($"Register {Id} already holds key {p_key}");

            // Formattable values use the invariant culture, so a double 12.5 is stored as "12.5"
            // whatever the machine's locale. A null value stays null.
            Values[p_key] = p_value is IFormattable formattable
                ? formattable.ToString(null, CultureInfo.InvariantCulture)
                : p_value?.ToString();
        }

        public T GetValue<T>(uint p_key, bool p_optional = false)
        {
            if (!Values.TryGetValue(p_key, out var text))
            {
                if (p_optional)
                    return default;
                throw new KeyNotFoundException($"Register {Id} holds no key {p_key}");
            }

            // UintID is rebuilt from its text read as a uint. Any other type goes through its
            // TypeDescriptor converter, which is also culture-invariant.
            if (typeof(T) == typeof(UintID))
                return (T)(object)new UintID(uint.Parse(text, CultureInfo.InvariantCulture));
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }

        public void RemoveAllRuntimeElements()
        {
            Runtime.Clear();
        }

        public Guid CreateRuntimeRegister(RegisterDefinition p_definition)
        {
            return CreateRuntimeRegister(p_definition.Guid);
        }

        public Guid CreateRuntimeRegister(string p_registerGuid)
        {
            // Id and DefinitionGuid both get the given guid, so only RuntimeId tells two nested
            // registers of the same kind apart.
            var register = new SaveRegister { Id = p_registerGuid, RuntimeId = Guid.NewGuid(), DefinitionGuid = p_registerGuid };
            Runtime.Add(register);
            return register.RuntimeId;
        }

        public void SubscribeRuntimeRegisterSaveCallback(Guid p_registerID, Action<ISaveRegisterController> p_callback)
        {
            // If no nested register has that RuntimeId, the callback gets null.
            p_callback(Runtime.Find(p_register => p_register.RuntimeId == p_registerID));
        }

        public void SubscribeRuntimeRegisterLoadCallback(Action<ILoadRegisterController> p_callback)
        {
            // Invokes the callback once per nested register, in the order they were created.
            Runtime.ForEach(p_callback);
        }

        public void SubscribeRuntimeRegisterLoadCallback(Guid p_registerID, Action<ILoadRegisterController> p_callback)
        {
            var register = Runtime.Find(p_register => p_register.RuntimeId == p_registerID);
            if (register != null)
                p_callback(register);
        }
    }
}
