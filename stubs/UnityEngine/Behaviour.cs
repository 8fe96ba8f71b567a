// Stand-in for UnityEngine.Behaviour: the engine is not available here.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool _enabled = true;

        // Awake has run.
        internal bool Awoken { get; set; }

        // OnEnable has run and OnDisable has not run since.
        internal bool EnableCalled { get; set; }

        // Being destroyed: no more Awake or OnEnable.
        internal bool Ending { get; set; }

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                Engine.Refresh(this);
            }
        }

        // Used when copying: sets the flag without messages.
        internal void SetEnabledSilently(bool p_enabled) => _enabled = p_enabled;
    }
}
