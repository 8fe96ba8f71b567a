/*
 * Game clock and timer registry shared with the scene.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// The scene's game clock and its timers.
    /// </summary>
    public interface IDateTimeSceneManager : ILogicManager<ISceneContainer>
    {
        GameDay Day { get; }

        /// <summary>
        /// The target is an absolute game minute, and a repeat of 0 fires once.
        /// </summary>
        Timer CreateTimer(ulong p_targetGameMinutes, object p_publisher, ulong p_repeatGameMinutes);
        void ClearPublisherTimers(object p_publisher, bool p_invokeOnComplete);
    }
}
