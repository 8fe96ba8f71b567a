// Stand-in for UnityEngine.Localization.LocalizedString: the Localization package is not available here.
using System;
using UnityEngine.Localization.Settings;

namespace UnityEngine.Localization
{
    [Serializable]
    public class LocalizedString
    {
        private string _table;
        private string _entry;

        public LocalizedString(string tableReference, string entryReference)
        {
            _table = tableReference;
            _entry = entryReference;
        }

        public bool IsEmpty => string.IsNullOrEmpty(_table) || string.IsNullOrEmpty(_entry);

        public string GetLocalizedString() => LocalizationSettings.StringDatabase.GetLocalizedString(_table, _entry);
    }
}
