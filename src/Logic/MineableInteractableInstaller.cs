/*
 * Unity component that builds a MineableInteractableManager from its container, group config and
 * stage objects.
 */
using ElleLia.VF.Extraction.Data;

namespace ElleLia.VF.Extraction.Logic
{
	public class MineableInteractableInstaller : ExtractionInteractableInstaller<MineableInteractableManager, ExtractionGroupConfigSO>
	{
		protected override MineableInteractableManager CreateManager()
		{
			return new MineableInteractableManager(base.Container, this.Config, this.StagesObjects);
		}
	}
}
