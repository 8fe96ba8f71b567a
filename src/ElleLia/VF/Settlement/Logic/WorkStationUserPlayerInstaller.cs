using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Settlement.Logic
{
    /// <summary>
    /// Makes the player a work station user.
    /// </summary>
    public class WorkStationUserPlayerInstaller : ObjectContainerInstaller
    {
        public override void Install()
        {
            new WorkStationUserPlayerManager(Container);
        }
    }
}
