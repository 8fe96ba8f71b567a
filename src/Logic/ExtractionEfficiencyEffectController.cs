/*
 * Applies extraction-efficiency effects to extraction speed. Each constructor hooks the controller
 * into the scene manager's speed-modifier event, and effect data is created per container from the
 * given parameters. When the scene manager sums the modifiers for an extraction, this controller
 * contributes the bonus of the effect held by that extraction's instigator.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Logic;
using ElleLia.VF.Extraction.Data;
using static ElleLia.VF.Extraction.Data.ExtractionEfficiencyEffect;
using ElleLia.Core.Effects.Data;

namespace ElleLia.VF.Extraction.Logic
{
    public class ExtractionEfficiencyEffectController : EffectsController<Data.ExtractionEfficiencyEffect.Data, ExtractionEfficiencyEffectDefinitionSO>
    {
        private readonly IExtractionSceneManager _extractionManager;

        public ExtractionEfficiencyEffectController(ISceneContainer p_scene, ExtractionEfficiencyEffectDefinitionSO p_definition) : base(p_definition)
        {
            _extractionManager = p_scene.GetElement<IExtractionSceneManager>();
            _extractionManager.OnGetSpeedModifier += GetSpeedModifierHandler;
        }

        public ExtractionEfficiencyEffectController(ISceneContainer p_scene) : base() 
        {
            _extractionManager = p_scene.GetElement<IExtractionSceneManager>();
            _extractionManager.OnGetSpeedModifier += GetSpeedModifierHandler;
        }

        public override IEffectData CreateEffectData(IObjectContainer p_container, ICondition[] p_conditions, IEffectParameters p_effectParameters)
        {
            // The parameters are cast with as, so parameters of another type reach the data as
            // null.
            return new Data.ExtractionEfficiencyEffect.Data(p_container, p_conditions, p_effectParameters as Parameters);
        }

        /// <summary>
        /// Returns the effect's multiplier less 1, since the scene manager adds 1 to the sum. Only
        /// the first effect data whose container matches the extraction's instigator counts, so
        /// stacked effects on one instigator do not add up here.
        /// </summary>
        private float GetSpeedModifierHandler(IExtractionInteractableManager p_extractionManager)
        {
            // Zero is the neutral value for the summed modifiers, so having no active effects
            // leaves the speed unchanged.
            if (_datas == null || _datas.Count <= 0)
                return 0;

            foreach(var data in _datas)
            {
                if(p_extractionManager.Extraction != null && data.Container == p_extractionManager.Extraction.Instigator.Container)
                {
                    // A SpeedModifier of 1.5 returns 0.5, and with no other contributors the scene
                    // manager yields 1 + 0.5 = 1.5.
                    return data.Params.SpeedModifier - 1;
                }
            }
            
            return 0;
        }
    }
}
