using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Interaction.Logic
{
    /// <summary>
    /// Creates the player's interaction manager and runs its targeting every frame.
    /// </summary>
    public class InteractionPlayerInstaller : ObjectContainerInstaller
    {
        private InteractionPlayerManager _manager;

        public override void Install()
        {
            _manager = new InteractionPlayerManager(Container);
        }

        private void Update()
        {
            _manager?.Tick();
        }
    }
}
