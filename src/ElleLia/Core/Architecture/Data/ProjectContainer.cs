using Zenject;

namespace ElleLia.Core.Architecture.Data
{
    /// <summary>
    /// Project container built by the project installer.
    /// </summary>
    public class ProjectContainer : ElementsContainer, IProjectContainer
    {
        public ProjectContainer(IDatabasesContainer p_databases)
        {
            Databases = p_databases;
        }

        // The running project; set by the project installer.
        public static ProjectContainer Current { get; internal set; }

        public IDatabasesContainer Databases { get; }
        public IObjectContainer Player { get; set; }

        // Parent of every scene's DiContainer.
        internal DiContainer DiContainer { get; set; }
    }
}
