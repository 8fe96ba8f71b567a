using ElleLia.Core.Save.Logic;

namespace ElleLia.VF.Save.Logic
{
    /// <summary>
    /// Element that the save writes into its own register.
    /// </summary>
    public interface ISavableObjectManager
    {
        string SaveRegisterID { get; }
        bool CanSaveObject { get; }

        void Save(ISaveRegisterController p_register);
        void Load(ILoadRegisterController p_register);

        bool NeedObjectToBeSave() => true;
    }
}
