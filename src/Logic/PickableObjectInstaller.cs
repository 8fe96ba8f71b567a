/*
 * Exposes the serialized pickable-object data and, on Install, hands it with the container to a
 * new PickableObjectManager, so Manager stays null until Install runs.
 */
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Extraction.Data;
using UnityEngine;

namespace ElleLia.VF.Extraction.Logic
{
    public class PickableObjectInstaller : ObjectContainerInstaller
    {
        [SerializeField]
        private PickableObjectData _data;

        public PickableObjectManager Manager { get; private set; }
        public PickableObjectData Data => _data;

        public override void Install()
        {
            Manager = new PickableObjectManager(Container, _data);
        }
    }
}
