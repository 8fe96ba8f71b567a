using System;
using ElleLia.Core.Save.Data;

namespace ElleLia.Core.Save.Logic
{
    /// <summary>
    /// Writes the values of a save register by key; with p_overwrite a key may be written again.
    /// Runtime registers are nested registers filled through their save callbacks.
    /// </summary>
    public interface ISaveRegisterController
    {
        void SetValue<T>(uint p_key, T p_value, bool p_overwrite = false);
        void RemoveAllRuntimeElements();
        Guid CreateRuntimeRegister(RegisterDefinition p_definition);
        Guid CreateRuntimeRegister(string p_registerGuid);
        void SubscribeRuntimeRegisterSaveCallback(Guid p_registerID, Action<ISaveRegisterController> p_callback);
    }
}
