using UnityEngine;

namespace ElleLia.VF.DateTime.Data
{
    /// <summary>
    /// Settings of the scene's game clock.
    /// </summary>
    [CreateAssetMenu(menuName = "VF/DateTime/Date Time Scene Config")]
    public class DateTimeSceneConfigSO : ScriptableObject
    {
        [SerializeField, Min(0)]
        private float _gameMinutesPerSecond = 1f;

        public float GameMinutesPerSecond => _gameMinutesPerSecond;
    }
}
