using UnityEngine;

namespace ElleLia.Core.Time.Logic
{
    /// <summary>
    /// Settings of the project's time manager.
    /// </summary>
    [CreateAssetMenu(menuName = "Core/Time/Time Project Config")]
    public class TimeProjectConfigSO : ScriptableObject
    {
        [SerializeField, Min(0.01f)]
        private float _customTickSeconds = 1f;

        public float CustomTickSeconds => _customTickSeconds;
    }
}
