// Stand-in for UnityEngine.Behaviour: the engine is not available here.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool Enabled = true;

        internal bool Awoken;

        // OnEnable has run and OnDisable has not run since.
        internal bool EnableCalled;

        // Being destroyed: no more Awake or OnEnable.
        internal bool Ending;

        public bool enabled
        {
            get => Enabled;
            set
            {
                Enabled = value;
                Engine.Refresh(this);
            }
        }
    }
}
