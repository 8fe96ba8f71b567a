/*
 * Project-level manager contract that gives access to the default action event definition from the
 * animation config.
 */
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Animator.Logic
{
    /// <summary>
    /// Project-wide animation settings.
    /// </summary>
    public interface IAnimationProjectManager : ILogicManager<IProjectContainer>
    {
        AnimationEventDefinitionSO DefaultActionEvent { get; }
    }
}
