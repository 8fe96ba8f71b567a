/*
 * Scene installer that constructs a WoodcuttingStumpObjectManager from its container and the
 * serialized stump data at install time.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Extraction.Data;

namespace ElleLia.VF.Extraction.Logic
{
    public class WoodcuttingStumpObjectInstaller : ObjectContainerInstaller
    {
        #region Fields

        [UnityEngine.SerializeField]
        private WoodcuttingStumpObjectData _data;

        #endregion

        public override void Install()
        {
            new WoodcuttingStumpObjectManager(Container, _data);
        }
    }
}
