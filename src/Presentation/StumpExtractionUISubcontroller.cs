/*
 * Staged extraction prompt for small tree stumps; only the definition ID differs from the base.
 */
using ElleLia.VF.Interaction;

namespace ElleLia.VF.Extraction.Presentation
{
    public class StumpExtractionUISubcontroller : ExtractionUISubcontroller
    {
        public override uint InteractionDefinitionID => (uint)VegetationInteractions.SmallTreeStump;
    }
}
