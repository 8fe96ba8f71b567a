/*
 * Applies each effect through the first controller that claims its definition. Each tick it drops
 * every effect that has any ended condition. Effects are saved and loaded by the position of their
 * controller in the list, which the managers of each effect kind fill through
 * AddEffectsController. Because of this, controllers must be added in the same order when saving
 * and when loading.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Effects.Data;
using ElleLia.Core.Save.Logic;
using Zenject;

namespace ElleLia.Core.Effects.Logic
{
    /// <summary>
    /// Holds the scene's effects controllers, which the managers of each effect kind add; applies
    /// effects through them and removes each effect once one of its conditions has ended.
    /// </summary>
    public class EffectsSceneManager : LogicManager<ISceneContainer>, IEffectsSceneManager, ITickable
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

        // The parameters are copied, so modifying the applied effect leaves the source's untouched.
        public IEffectData ApplyEffect(EffectDefinitionSO p_definition, IEffectParameters p_parameters, ICondition[] p_conditions, IObjectContainer p_container)
        {
            // First throws if no controller claims the definition. A controller made for one
            // definition and added after a controller for its whole type is never reached.
            var controller = _controllers.First(p_controller => p_controller.Controls(p_definition));
            // The conditions are started with the scene container before the effect data is
            // created.
            foreach (var condition in p_conditions)
                condition.Start(Container);
            var data = controller.CreateEffectData(p_container, p_conditions, p_parameters.Copy());
            controller.AddEffectData(data);
            return data;
        }

        // Each effect in a runtime register named by the place of its controller.
        public void Save(ISaveRegisterController p_register)
        {
            var database = Container.Project.Databases.GetElement<EffectsDatabaseSO>(true);
            // The effects of controller 2 go into runtime registers named "2". Each callback saves
            // the data of its own loop iteration.
            for (var index = 0; index < _controllers.Count; index++)
            {
                foreach (var data in _controllers[index].Datas)
                    p_register.SubscribeRuntimeRegisterSaveCallback(p_register.CreateRuntimeRegister(index.ToString()), p_effect => data.Save(p_effect, database));
            }
        }

        public void Load(ILoadRegisterController p_register)
        {
            var database = Container.Project.Databases.GetElement<EffectsDatabaseSO>(true);
            p_register.SubscribeRuntimeRegisterLoadCallback(p_effect =>
            {
                // The controller index is read back from the loaded register's definition Guid,
                // parsed as an integer.
                var controller = _controllers[int.Parse(p_effect.Definition.Guid)];
                // The data is created empty and is then filled by its Load, which receives the
                // project container.
                var data = controller.CreateEffectData(null, null, null);
                data.Load(p_effect, database, Container.Project);
                controller.AddEffectData(data);
            });
        }

        public void Tick()
        {
            foreach (var controller in _controllers)
            {
                // ToArray takes a snapshot first, because RemoveEffectData changes the list that
                // Datas enumerates.
                foreach (var data in controller.Datas.ToArray())
                {
                    if (data.Conditions.Any(p_condition => p_condition.HasEnded(Container)))
                        controller.RemoveEffectData(data);
                }
            }
        }
    }
}
