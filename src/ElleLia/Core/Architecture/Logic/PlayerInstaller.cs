using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Makes its object's container the project's Player.
    /// </summary>
    public class PlayerInstaller : ObjectContainerInstaller
    {
        public override void Install()
        {
            ((ProjectContainer)Container.Scene.Project).Player = Container;
        }
    }
}
