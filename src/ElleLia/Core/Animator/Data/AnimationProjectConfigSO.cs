/*
 * Asset holding the animation event definition that the project manager hands out as its default
 * action event; the installer passes it in.
 */
using UnityEngine;

namespace ElleLia.Core.Animator.Data
{
    /// <summary>
    /// Settings of the project's animation manager.
    /// </summary>
    [CreateAssetMenu(menuName = "Core/Animator/Animation Project Config")]
    public class AnimationProjectConfigSO : ScriptableObject
    {
        [SerializeField]
        private AnimationEventDefinitionSO _defaultActionEvent;

        public AnimationEventDefinitionSO DefaultActionEvent => _defaultActionEvent;
    }
}
