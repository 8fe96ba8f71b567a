using UnityEngine;

namespace ElleLia.Core.Detection.Data
{
    /// <summary>
    /// Something the detection manager can find by its transform.
    /// </summary>
    public interface IDetectable
    {
        Transform DetectableTransform { get; }
    }
}
