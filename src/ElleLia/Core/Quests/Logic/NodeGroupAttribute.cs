using System;

namespace ElleLia.Core.Quests.Logic
{
    /// <summary>
    /// Names the group a quest node kind is listed under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NodeGroupAttribute : Attribute
    {
        public string Group { get; }

        public NodeGroupAttribute(string p_group)
        {
            Group = p_group;
        }
    }
}
