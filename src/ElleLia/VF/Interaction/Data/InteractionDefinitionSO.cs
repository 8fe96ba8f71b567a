using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Interaction.Data
{
    /// <summary>
    /// An interaction: its inputs (the first is the main one) and the prompt texts.
    /// </summary>
    [CreateAssetMenu(menuName = "Databases/Interaction/Interaction Definition", fileName = "Interaction_Definition")]
    public class InteractionDefinitionSO : DatabaseElementSO
    {
        [SerializeField]
        private InteractionInputDefinition[] _inputs;
        [SerializeField]
        private string[] _texts;

        public InteractionInputDefinition[] Inputs => _inputs;
        public InteractionInputDefinition Input => _inputs[0];
        public override string ElementName => name;

        public string GetInteractionText(int p_index)
        {
            return _texts[p_index];
        }
    }
}
