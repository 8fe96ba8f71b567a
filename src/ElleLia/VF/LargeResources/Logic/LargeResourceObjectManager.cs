/*
 * Parents a taken resource object to this object at a fixed local offset and moves it to the
 * carried layer, remembering the layer it had. Dropping unparents it one unit in front of the
 * carrier, facing the carrier's way, and restores that layer. Taking a resource drops the current
 * one first, so only one is ever carried.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.LargeResources.Data;
using UnityEngine;

namespace ElleLia.VF.LargeResources.Logic
{
    /// <summary>
    /// Carries one large resource at a time in front of its object. The carried object sits on
    /// layer 29, which the player's targeting skips, so it is neither targeted nor in the way.
    /// </summary>
    public class LargeResourceObjectManager : LogicManager<IObjectContainer>, ILargeResourceObjectManager
    {
        private const int CarriedLayer = 29;
        /// <summary>
        /// Offset in the carrier's local space: 1.2 up and 0.6 forward.
        /// </summary>
        private static readonly Vector3 CarryOffset = new Vector3(0f, 1.2f, 0.6f);

        private ILargeResourceInteractableManager _resource;
        /// <summary>
        /// The layer the carried object had before pickup, restored on drop; one value is enough
        /// because only one resource is carried.
        /// </summary>
        private int _resourceLayer;

        public LargeResourceObjectManager(IObjectContainer p_container) : base(p_container)
        {
        }

        public bool IsCarrying => _resource != null;
        public LargeResourceTypeSO CurrentType => _resource?.Type;

        public ILargeResourceInteractableManager GetResource()
        {
            return _resource;
        }

        public void TakeResource(ILargeResourceInteractableManager p_resource)
        {
            // Dropping first restores the old resource's layer before _resourceLayer is
            // overwritten by the new one.
            DropAllResources();
            _resource = p_resource;
            var resourceObject = p_resource.Container.GameObject;
            _resourceLayer = resourceObject.layer;
            resourceObject.layer = CarriedLayer;
            // With worldPositionStays false, the local transform is not recalculated; the next two
            // lines then set the offset and a zero rotation.
            resourceObject.transform.SetParent(Container.GameObject.transform, false);
            resourceObject.transform.localPosition = CarryOffset;
            resourceObject.transform.localRotation = Quaternion.identity;
        }

        public void DropResource(ILargeResourceInteractableManager p_resource)
        {
            var carrier = Container.GameObject.transform;
            var resourceObject = p_resource.Container.GameObject;
            resourceObject.transform.SetParent(null);
            // carrier.position + carrier.forward places the object one unit ahead of the carrier,
            // with the carrier's rotation.
            resourceObject.transform.SetPositionAndRotation(carrier.position + carrier.forward, carrier.rotation);
            resourceObject.layer = _resourceLayer;
            _resource = null;
        }

        public void DropAllResources()
        {
            if (IsCarrying)
                DropResource(_resource);
        }
    }
}
