using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.Animator.Data
{
    /// <summary>
    /// An animation the animator plays: its length in seconds and the named events along it.
    /// </summary>
    [CreateAssetMenu(menuName = "Core/Animator/Animation Action")]
    public class AnimationActionSO : ScriptableObject
    {
        [SerializeField]
        private float _length = 1f;
        [SerializeField]
        private List<AnimationActionEvent> _events = new List<AnimationActionEvent>();

        public float Length => _length;
        public IReadOnlyList<AnimationActionEvent> Events => _events;
    }
}
