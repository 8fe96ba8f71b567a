namespace ElleLia.Core.Animator.Data
{
    /// <summary>
    /// How an animation action is played.
    /// </summary>
    public class AnimationPlayConfiguration
    {
        public PlayMode PlayMode { get; set; } = PlayMode.ForwardAndResetToDefault;
        public PlaySetMode PlaySetMode { get; set; } = PlaySetMode.OneShot;
        public float SpeedModifier { get; set; } = 1f;
    }
}
