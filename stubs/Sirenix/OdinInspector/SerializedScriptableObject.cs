// Stand-in for Sirenix.OdinInspector.SerializedScriptableObject: Odin is not available here.
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedScriptableObject : ScriptableObject
    {
    }
}
