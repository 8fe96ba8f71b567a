/*
 * Staged extraction prompt bound to the mineable interaction definition; all behavior comes from
 * the base.
 */
using ElleLia.VF.Interaction;

namespace ElleLia.VF.Extraction.Presentation
{
    public class MineableExtractionUISubcontroller : ExtractionUISubcontroller
    {
        public override uint InteractionDefinitionID => (uint)MineableInteractions.Minable;
    }
}
