/*
 * Staged extraction prompt for small trees, inheriting all panel behavior from the base class.
 */
using ElleLia.VF.Interaction;

namespace ElleLia.VF.Extraction.Presentation
{
    public class TreeExtractionUISubcontroller : ExtractionUISubcontroller
    {
        public override uint InteractionDefinitionID => (uint)VegetationInteractions.SmallTree;
    }
}
