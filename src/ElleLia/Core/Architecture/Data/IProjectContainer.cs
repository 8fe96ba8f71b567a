namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Container of the whole game: databases, project managers and the player.
    /// </summary>
    public interface IProjectContainer : IContainer
    {
        IDatabasesContainer Databases { get; }
        IObjectContainer Player { get; }
    }
}
