using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Effects.Logic
{
    /// <summary>
    /// Holds the scene's effects controllers, which the managers of each effect kind add.
    /// </summary>
    public class EffectsSceneManager : LogicManager<ISceneContainer>, IEffectsSceneManager
    {
        private readonly List<IEffectsController> _controllers = new List<IEffectsController>();

        public IReadOnlyList<IEffectsController> Controllers => _controllers;

        public EffectsSceneManager(ISceneContainer p_container) : base(p_container)
        {
        }

        public void AddEffectsController(IEffectsController p_controller)
        {
            _controllers.Add(p_controller);
        }
    }
}
