using ElleLia.Core.Animator.Data;
using UnityEngine;

namespace ElleLia.VF.Interaction.Data
{
    /// <summary>
    /// Scene settings of interaction: the default gathering animation and the player's reach.
    /// </summary>
    [CreateAssetMenu(menuName = "Configs/Interaction/Interaction Scene Config", fileName = "Interaction_Scene_Config")]
    public class InteractionSceneConfigSO : ScriptableObject
    {
        [SerializeField]
        private AnimationActionSO _interactionAnimDefinition;
        [SerializeField, Min(0)]
        private float _reachDistance = 3f;

        public AnimationActionSO InteractionAnimDefinition => _interactionAnimDefinition;
        public float ReachDistance => _reachDistance;
    }
}
