/*
 * An effect definition asset, created from the Core/Effects menu, that tells the effects system to
 * use the extraction efficiency parameters type.
 */
using System;
using ElleLia.Core.Effects.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Data
{
    [CreateAssetMenu(menuName = "Core/Effects/Definitions/Extraction Efficiency Effect Definition")]
    public class ExtractionEfficiencyEffectDefinitionSO : EffectDefinitionSO
    {
        public override Type ParametersType => typeof(ExtractionEfficiencyEffect.Parameters);
    }
}
