using ElleLia.Core.Animator.Data;
using UnityEngine;

namespace ElleLia.VF.Interaction.Data
{
    /// <summary>
    /// Scene settings of interaction: the default gathering animation.
    /// </summary>
    [CreateAssetMenu(menuName = "Configs/Interaction/Interaction Scene Config", fileName = "Interaction_Scene_Config")]
    public class InteractionSceneConfigSO : ScriptableObject
    {
        [SerializeField]
        private AnimationActionSO _interactionAnimDefinition;

        public AnimationActionSO InteractionAnimDefinition => _interactionAnimDefinition;
    }
}
