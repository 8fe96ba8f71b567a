using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Items.Inventory.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Logic
{
    /// <summary>
    /// Creates the object's inventory with its slots and starting items.
    /// </summary>
    public class InventoryObjectInstaller : ObjectContainerInstaller
    {
        [SerializeField, Min(0)]
        private int _slotsCount = 20;
        [SerializeField]
        private InventoryStartingItem[] _startingItems = new InventoryStartingItem[0];

        public override void Install()
        {
            new InventoryObjectManager(Container, _slotsCount, _startingItems);
        }
    }
}
