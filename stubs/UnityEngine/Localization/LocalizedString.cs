// Stand-in for UnityEngine.Localization.LocalizedString: the Localization package is not available here.
using System;
using UnityEngine.Localization.Settings;

namespace UnityEngine.Localization
{
    [Serializable]
    public class LocalizedString
    {
        [SerializeField]
        private string _table;
        [SerializeField]
        private string _entry;

        public LocalizedString()
        {
        }

        public LocalizedString(string tableReference, string entryReference)
        {
            _table = tableReference;
            _entry = entryReference;
        }

        public bool IsEmpty => string.IsNullOrEmpty(_table) || string.IsNullOrEmpty(_entry);

        public string GetLocalizedString() => LocalizationSettings.StringDatabase.GetLocalizedString(_table, _entry);
    }
}
