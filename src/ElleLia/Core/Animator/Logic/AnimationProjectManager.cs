/*
 * Logic manager on the project container that exposes settings read from the config asset the
 * installer passes in.
 */
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// Project-wide animation settings from its config.
    /// </summary>
    public class AnimationProjectManager : LogicManager<IProjectContainer>, IAnimationProjectManager
    {
        private readonly AnimationProjectConfigSO _config;

        public AnimationProjectManager(IProjectContainer p_container, AnimationProjectConfigSO p_config) : base(p_container)
        {
            _config = p_config;
        }

        /// <summary>
        /// Reads the asset on every access, so changes to the asset's field show up here.
        /// </summary>
        public AnimationEventDefinitionSO DefaultActionEvent => _config.DefaultActionEvent;
    }
}
