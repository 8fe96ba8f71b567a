namespace ElleLia.Core.Animator.Data
{
    /// <summary>
    /// Direction of a playback and what follows its end.
    /// </summary>
    public enum PlayMode
    {
        ForwardAndResetToDefault
    }
}
