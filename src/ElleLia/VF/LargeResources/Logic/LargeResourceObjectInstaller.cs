using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.LargeResources.Logic
{
    /// <summary>
    /// Creates the object's large-resource carrier.
    /// </summary>
    public class LargeResourceObjectInstaller : ObjectContainerInstaller
    {
        public override void Install()
        {
            new LargeResourceObjectManager(Container);
        }
    }
}
