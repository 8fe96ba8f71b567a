using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;

namespace ElleLia.Core.Effects.Data
{
    /// <summary>
    /// A condition that keeps an effect applied; re-created on load through its parameterless
    /// constructor.
    /// </summary>
    public interface ICondition
    {
        void Start(ISceneContainer p_scene);
        bool HasEnded(ISceneContainer p_scene);
        void Save(ISaveRegisterController p_register);
        void Load(ILoadRegisterController p_register);
    }
}
