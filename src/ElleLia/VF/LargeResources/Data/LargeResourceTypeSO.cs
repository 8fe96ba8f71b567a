using UnityEngine;

namespace ElleLia.VF.LargeResources.Data
{
    /// <summary>
    /// Kind of large resource carried in both hands, such as a log.
    /// </summary>
    [CreateAssetMenu(menuName = "Configs/Large Resources/Large Resource Type", fileName = "Large_Resource_Type")]
    public class LargeResourceTypeSO : ScriptableObject
    {
        [SerializeField]
        private string _name;

        public string Name => _name;
    }
}
