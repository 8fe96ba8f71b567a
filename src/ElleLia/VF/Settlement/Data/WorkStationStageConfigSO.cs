using ElleLia.Core.Animator.Data;
using ElleLia.VF.Interaction.Data;
using UnityEngine;

namespace ElleLia.VF.Settlement.Data
{
    /// <summary>
    /// Settings of a work station stage: its interaction and the user's action animation.
    /// </summary>
    [CreateAssetMenu(menuName = "Configs/Settlement/Work Station Stage Config", fileName = "Work_Station_Stage_Config")]
    public class WorkStationStageConfigSO : ScriptableObject
    {
        [SerializeField]
        private InteractionDefinitionSO _interactionDefinition;
        [SerializeField]
        private AnimationActionSO _actionAnimation;

        public InteractionDefinitionSO InteractionDefinition => _interactionDefinition;
        public AnimationActionSO ActionAnimation => _actionAnimation;
    }
}
