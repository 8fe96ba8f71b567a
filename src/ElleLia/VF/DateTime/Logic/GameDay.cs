namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// The game's current day and time.
    /// </summary>
    public class GameDay
    {
        public ulong TotalGameMinutes { get; internal set; }
    }
}
