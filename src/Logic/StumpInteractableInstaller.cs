/*
 * Unity component that builds a StumpInteractableManager from its container, group config and
 * stage objects.
 */
using ElleLia.VF.Extraction.Data;

namespace ElleLia.VF.Extraction.Logic
{
	public class StumpInteractableInstaller : ExtractionInteractableInstaller<StumpInteractableManager, ExtractionGroupConfigSO>
	{
		protected override StumpInteractableManager CreateManager()
		{
			return new StumpInteractableManager(base.Container, this.Config, this.StagesObjects);
		}
	}
}
