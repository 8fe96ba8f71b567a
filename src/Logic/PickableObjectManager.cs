/*
 * Makes a scene object a pickable item stack. The manager registers with the scene's pickable
 * manager for chunk tracking and with detection for interaction. When an instigator that has an
 * inventory starts an interaction, it creates a PickingInteraction and waits for that
 * interaction's start event. It then adds the item stack to the inventory, may auto-equip a tool,
 * destroys the object and raises OnPicked. Amount, scheme, flags and interaction definition
 * round-trip through a save register.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Detection.Data;
using ElleLia.Core.Detection.Logic;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Construction.Data;
using ElleLia.VF.Extraction.Data;
using ElleLia.VF.Interaction.Data;
using ElleLia.VF.Interaction.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Save.Logic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ElleLia.VF.Extraction.Logic
{
    public class PickableObjectManager : LogicManager<IObjectContainer>, IPickableObjectManager
    {
        public Transform DetectableTransform => Container.GameObject.transform;

        public InteractionDefinitionSO InteractionDefinition { get; private set; }
        public string InteractableName => GetInteractableName();
        /// <summary>
        /// An object cannot be selected while a picking interaction is pending, so a second
        /// instigator cannot start another one.
        /// </summary>
        public bool CanBeSelected => _pickingInteraction == null && !BlockInteraction;
        public event Action OnInteractableUpdate;

        public bool ForceDestroyAfterPickup { get; set; }
        public bool BlockInteraction { get; set; }
        public ItemSchemeSO ItemScheme => _itemScheme;
        public int Amount => _amount;

        public event Action<IPickableObjectManager, ItemStack> OnPicked;

        /// <summary>
        /// A fixed register ID that is the same for every pickable instance.
        /// </summary>
        public string SaveRegisterID => "59541f48-d815-456a-a8fd-2f177ff09e21";
        public bool CanSaveObject { get; set; }

        private PickingInteraction _pickingInteraction;
        private IExtractionSceneManager _extraction;

        private ItemSchemeSO _itemScheme;
        private int _amount;
        private AK.Wwise.Switch _pickSwitch;

        public PickableObjectManager(IObjectContainer p_container, PickableObjectData p_data) : base(p_container)
        {
            _itemScheme = p_data.ItemScheme;
            _amount = p_data.Amount;
            _pickSwitch = p_data.PickableSwitch;

            // Cached at construction, so the scene's extraction manager must already exist when
            // this object is built.
            _extraction = Container.Scene.GetElement<IExtractionSceneManager>();
            CanSaveObject = true;

            var interactionsDatabase = Container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>();
            // The interaction definition is a fixed database entry. Load may replace it with the
            // saved ID.
            InteractionDefinition = interactionsDatabase.GetElementByID((UintID)458752);
        }

        public void InitializeElement()
        {
            // Adding registers this object in the chunk of its current position, so where it
            // stands at initialization matters.
            Container.Scene.GetElement<IPickableSceneManager>().AddPickable(this);
        }

        public void DisposeElement()
        {
            // Handlers are cleared before unregistering. The scene manager's own unsubscribe from
            // OnPicked then finds nothing left to remove.
            OnPicked = null;
            Container.Scene.GetElement<IPickableSceneManager>().RemovePickable(this);
        }

        public void EnableElement()
        {
            Container.Scene.GetElement<IDetectionSceneManager>().AddDetectableElement<IPickableObjectManager>(this);
        }

        public void DisableElement()
        {
            Container.Scene.GetElement<IDetectionSceneManager>().RemoveDetectableElement<IPickableObjectManager>(this);
        }

        public void SetAmount(int p_amount)
        {
            _amount = p_amount;
        }

        public void Save(ISaveRegisterController p_register)
        {
            // The slot order here must match the reads in Load.
            p_register.SetValue(0, _amount);
            p_register.SetValue(1, _itemScheme.ElementID);
            p_register.SetValue(2, ForceDestroyAfterPickup);
            p_register.SetValue(3, BlockInteraction);
            p_register.SetValue(4, InteractionDefinition.ElementID);
        }

        public void Load(ILoadRegisterController p_register)
        {
            _amount = p_register.GetValue<int>(0);
            // The scheme and definition are looked up by their saved IDs; the shared objects are
            // not changed.
            _itemScheme = Container.Scene.Project.Databases.GetElement<ItemsDatabaseSO>().GetElementByID(p_register.GetValue<UintID>(1));
            ForceDestroyAfterPickup = p_register.GetValue<bool>(2);
            BlockInteraction = p_register.GetValue<bool>(3);
            InteractionDefinition = Container.Scene.Project.Databases.GetElement<InteractionsDatabaseSO>().GetElementByID(p_register.GetValue<UintID>(4));
        }

        public void AssignToInteraction()
        {
            // This dereferences the interaction created by TryCreateInteraction, so it must be
            // called only after that call succeeds.
            _pickingInteraction.OnStartInteraction += FinishInteraction;
        }

        public bool TryCreateInteraction(IInteractionObjectManager p_insitgator, RaycastHit p_hitData, out Interaction.Logic.Interaction p_interaction)
        {
            p_interaction = null;

            // An instigator without an inventory cannot pick anything up, and no interaction is
            // created.
            var inventory = p_insitgator.Container.GetElement<IInventoryObjectManager>(false);
            if (inventory == null)
                return false;

            // The pick audio switch and the extraction config's pick event are posted on the
            // instigator's object before the interaction exists.
            _pickSwitch.SetValue(p_insitgator.Container.GameObject);
            _extraction.Config.PickEvent?.Post(p_insitgator.Container.GameObject);
            _pickingInteraction = new PickingInteraction(p_insitgator, inventory, this);
            p_interaction = _pickingInteraction;
            return true;
        }

        private void FinishInteraction()
        {
            var instigatorInventory = _pickingInteraction.InstigatorInventory;
            // The interaction is finished before the stack is added, while the inventory reference
            // is still held locally.
            _pickingInteraction.FinishInteraction();

            var itemToAdd = CreateItemStack();
            var successful = instigatorInventory.Add(itemToAdd);
            // Equipment is looked up through the inventory's container. A missing equipment
            // manager simply skips auto-equip.
            var equipment = _pickingInteraction.InstigatorInventory.Container.GetElement<IEquipmentPlayerManager>(false);
            if (successful && equipment != null)
            {
                // A picked tool is equipped only into an empty hand, and only once it is in the
                // inventory.
                if (itemToAdd.Item is ToolItem && equipment.GetItemInHand() == null)
                    equipment.EquipWithAnimation(itemToAdd);
            }

            // On a failed add, the object stays in the world and the pending interaction is
            // cleared, so the object becomes selectable again.
            if (!successful)
            {
                _pickingInteraction = null;
                return;
            }

            // Destruction is scheduled before OnPicked fires, so handlers can still read this
            // object's container during the same frame.
            Object.Destroy(Container.GameObject);

            OnPicked?.Invoke(this, itemToAdd);
            _pickingInteraction = null;
        }

        private ItemStack CreateItemStack()
        {
            var instance = _itemScheme.CreateEntityInstance(Container.Scene);
            // Each pick creates a fresh entity instance with the current amount.
            return new ItemStack(Container.Scene, instance, _amount);
        }

        private string GetInteractableName()
        {
            var text = _itemScheme.Data.Name;

            // A single item shows only its name. An amount of 3 turns a name N into "N (3)".
            if (_amount > 1)
                text += $" ({_amount})";

            return text;
        }
    }
}
