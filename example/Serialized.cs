/*
 * Writes a named field by reflection and returns the target, so calls can be nested.
 */
using System;
using System.Reflection;

namespace Example
{
    /// <summary>
    /// Sets serialized fields by name, as the engine's deserializer fills assets and components.
    /// </summary>
    public static class Serialized
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Set<T>(T p_target, string p_field, object p_value)
        {
            // The search walks up the base types because a base class's private fields are not
            // found through the derived type; an auto-property is matched through its backing
            // field, and a name found nowhere throws MissingFieldException.
            for (var type = p_target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(p_field, Flags) ?? type.GetField($"<{p_field}>k__BackingField", Flags);
                if (field == null)
                    continue;
                field.SetValue(p_target, p_value);
                return p_target;
            }

            throw new MissingFieldException(p_target.GetType().Name, p_field);
        }
    }
}
