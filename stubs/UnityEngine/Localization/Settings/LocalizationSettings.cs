// Stand-in for UnityEngine.Localization.Settings.LocalizationSettings: the Localization package is not available here.
namespace UnityEngine.Localization.Settings
{
    public static class LocalizationSettings
    {
        public static LocalizedStringDatabase StringDatabase { get; } = new LocalizedStringDatabase();
    }
}
