using UnityEngine;

namespace ElleLia.Core.Animator.Data
{
    /// <summary>
    /// A named animation event that listeners compare by name.
    /// </summary>
    [CreateAssetMenu(menuName = "Core/Animator/Animation Event Definition")]
    public class AnimationEventDefinitionSO : ScriptableObject
    {
        [SerializeField]
        private string _name;

        public string Name => _name;
    }
}
