/*
 * Staged extraction prompt for fallen trees, using the FallenTree vegetation interaction
 * definition.
 */
using ElleLia.VF.Interaction;

namespace ElleLia.VF.Extraction.Presentation
{
    public class FallenTreeExtractionUISubcontroller : ExtractionUISubcontroller
    {
        public override uint InteractionDefinitionID => (uint)VegetationInteractions.FallenTree;
    }
}
