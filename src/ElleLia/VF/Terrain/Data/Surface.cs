using UnityEngine;

namespace ElleLia.VF.Terrain.Data
{
    /// <summary>
    /// Marks an object's surface.
    /// </summary>
    public class Surface : MonoBehaviour
    {
    }
}
