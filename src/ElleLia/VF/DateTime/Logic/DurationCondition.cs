/*
 * Ends an effect once the scene clock reaches a stored end minute. Start sets that minute from the
 * current whole game minute. Save and Load keep the end minute itself, so a loaded condition ends
 * at the same clock time.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Effects.Data;
using ElleLia.Core.Save.Logic;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// Keeps an effect applied for a number of game minutes from its start on the scene's clock.
    /// </summary>
    public class DurationCondition : ICondition
    {
        private readonly ulong _minutes;
        private ulong _endMinute;

        public DurationCondition()
        {
        }

        public DurationCondition(ulong p_minutes)
        {
            _minutes = p_minutes;
        }

        public void Start(ISceneContainer p_scene)
        {
            // With the clock at 100 and 30 minutes, the end is 130: HasEnded is false at 129 and
            // true at 130.
            _endMinute = Now(p_scene) + _minutes;
        }

        public bool HasEnded(ISceneContainer p_scene)
        {
            return Now(p_scene) >= _endMinute;
        }

        public void Save(ISaveRegisterController p_register)
        {
            p_register.SetValue(0, _endMinute);
        }

        public void Load(ILoadRegisterController p_register)
        {
            _endMinute = p_register.GetValue<ulong>(0);
        }

        private static ulong Now(ISceneContainer p_scene)
        {
            return p_scene.GetElement<IDateTimeSceneManager>(true).Day.TotalGameMinutes;
        }
    }
}
