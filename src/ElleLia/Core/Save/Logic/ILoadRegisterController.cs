using System;
using ElleLia.Core.Save.Data;

namespace ElleLia.Core.Save.Logic
{
    /// <summary>
    /// Reads the values of a loaded save register by key; with p_optional a missing key reads as
    /// the default. Runtime registers are handed to their load callbacks.
    /// </summary>
    public interface ILoadRegisterController
    {
        RegisterDefinition Definition { get; }

        T GetValue<T>(uint p_key, bool p_optional = false);
        void SubscribeRuntimeRegisterLoadCallback(Action<ILoadRegisterController> p_callback);
        void SubscribeRuntimeRegisterLoadCallback(Guid p_registerID, Action<ILoadRegisterController> p_callback);
    }
}
