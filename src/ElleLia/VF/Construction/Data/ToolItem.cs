using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Construction.Data
{
    /// <summary>
    /// Tool instance: its scheme's tier and a durability that use lowers.
    /// </summary>
    public class ToolItem : Item
    {
        public ToolItem(ToolSchemeSO p_scheme) : base(p_scheme)
        {
            ToolScheme = p_scheme;
            Durability = p_scheme.ToolData.MaxDurability;
        }

        public ToolSchemeSO ToolScheme { get; }
        public ToolData.Tier Tier => ToolScheme.ToolData.ToolTier;
        public DurabilityType DurabilityType => ToolScheme.ToolData.DurabilityType;
        public float Durability { get; private set; }

        public void TakeDurability(float p_amount)
        {
            Durability = Mathf.Max(0f, Durability - p_amount);
        }
    }
}
