// Stand-in for Sirenix.Serialization.OdinSerializeAttribute: Odin is not available here.
using System;

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OdinSerializeAttribute : Attribute
    {
    }
}
