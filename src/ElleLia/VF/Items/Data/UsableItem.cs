/*
 * Keeps its scheme typed as UsableItemSchemeSO to reach its effects; Use fetches the scene's
 * effects manager on every call and applies each listed effect to the given user.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Data;
using ElleLia.Core.Effects.Logic;
using ElleLia.VF.DateTime.Logic;

namespace ElleLia.VF.Items.Data
{
    /// <summary>
    /// Item that applies its scheme's effects to whoever uses it, each for its duration.
    /// </summary>
    public class UsableItem : Item
    {
        private readonly UsableItemSchemeSO _scheme;

        public UsableItem(UsableItemSchemeSO p_scheme, ISceneContainer p_scene, string p_customName) : base(p_scheme, p_scene, p_customName)
        {
            _scheme = p_scheme;
        }

        public void Use(IObjectContainer p_user)
        {
            var effectsManager = Scene.GetElement<IEffectsSceneManager>(true);
            foreach (var effect in _scheme.Effects)
            {
                // A new condition per effect, holding that effect's duration in total minutes;
                // with no effects listed, nothing is applied.
                var conditions = new ICondition[] { new DurationCondition(effect.Duration.TotalMinutes) };
                effectsManager.ApplyEffect(effect.Definition, effect.Parameters, conditions, p_user);
            }
        }
    }
}
