/*
 * Builds a TreeInteractableManager from the installer's container, tree group config and stage
 * objects.
 */
using ElleLia.VF.Extraction.Data;

namespace ElleLia.VF.Extraction.Logic
{
    public class TreeInteractableInstaller : ExtractionInteractableInstaller<TreeInteractableManager, TreeExtractionGroupConfigSO>
    {
        protected override TreeInteractableManager CreateManager()
        {
            return new TreeInteractableManager(Container, Config, StagesObjects);
        }
    }
}
