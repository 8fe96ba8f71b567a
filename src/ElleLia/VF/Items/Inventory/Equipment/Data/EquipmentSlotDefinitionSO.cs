using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    /// <summary>
    /// Kind of equipment slot, such as the hand.
    /// </summary>
    [CreateAssetMenu(menuName = "Configs/Equipment/Equipment Slot Definition", fileName = "Equipment_Slot_Definition")]
    public class EquipmentSlotDefinitionSO : ScriptableObject
    {
    }
}
