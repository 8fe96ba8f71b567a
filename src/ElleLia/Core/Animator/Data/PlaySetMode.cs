namespace ElleLia.Core.Animator.Data
{
    /// <summary>
    /// How a new playback is set while another runs; Break cuts the running one short.
    /// </summary>
    public enum PlaySetMode
    {
        OneShot,
        Break
    }
}
