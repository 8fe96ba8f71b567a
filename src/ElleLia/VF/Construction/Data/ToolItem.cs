/*
 * A tool item whose durability starts at the scheme's maximum less the used amount and is lowered
 * by TakeDurability, never below zero.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Construction.Data
{
    /// <summary>
    /// Tool instance: its scheme's tier and a durability that use lowers.
    /// </summary>
    public class ToolItem : Item
    {
        public ToolItem(ToolSchemeSO p_scheme, ISceneContainer p_scene, string p_customName, int p_usedDurability) : base(p_scheme, p_scene, p_customName)
        {
            ToolScheme = p_scheme;
            // With a maximum of 100, 30 used gives 70 and 150 used gives 0, not -50.
            Durability = Mathf.Max(0f, p_scheme.ToolData.MaxDurability - p_usedDurability);
        }

        public ToolSchemeSO ToolScheme { get; }
        /// <summary>
        /// Read through the scheme on each access.
        /// </summary>
        public ToolData.Tier Tier => ToolScheme.ToolData.ToolTier;
        public DurabilityType DurabilityType => ToolScheme.ToolData.DurabilityType;
        public float Durability { get; private set; }

        public void TakeDurability(float p_amount)
        {
            Durability = Mathf.Max(0f, Durability - p_amount);
        }
    }
}
