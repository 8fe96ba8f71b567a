using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// Creates the object's animator and advances it every frame.
    /// </summary>
    public class AnimatorObjectInstaller : ObjectContainerInstaller
    {
        private AnimatorObjectManager _manager;

        public override void Install()
        {
            _manager = new AnimatorObjectManager(Container);
        }

        private void Update()
        {
            _manager?.Tick();
        }
    }
}
