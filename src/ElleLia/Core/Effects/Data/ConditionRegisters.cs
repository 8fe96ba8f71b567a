/*
 * Finds entries by a linear search of the serialized list and takes the first match. A type
 * matches on its full name and a register on its definition's Guid.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Save.Data;
using UnityEngine;

namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// Maps each condition type (full name) to its register definition, and back.
    /// </summary>
    [Serializable]
    public class ConditionRegisters
    {
        [SerializeField]
        private List<Entry> _entries = new List<Entry>();

        /// <summary>
        /// With no matching entry, Find returns null and the member access throws.
        /// GetTypeByRegister also throws when Type.GetType cannot resolve the stored name.
        /// </summary>
        public RegisterDefinition GetRegisterByType(Type p_type)
        {
            return _entries.Find(p_entry => p_entry.Type == p_type.FullName).Register;
        }

        public Type GetTypeByRegister(RegisterDefinition p_definition)
        {
            return Type.GetType(_entries.Find(p_entry => p_entry.Register.Guid == p_definition.Guid).Type, true);
        }

        [Serializable]
        public class Entry
        {
            public string Type;
            public RegisterDefinition Register;
        }
    }
}
