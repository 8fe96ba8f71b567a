// Stand-in for UnityEngine.Localization.Settings.LocalizedStringDatabase: string tables held by name.
using System.Collections.Generic;

namespace UnityEngine.Localization.Settings
{
    public class LocalizedStringDatabase
    {
        private readonly Dictionary<string, Dictionary<string, string>> _tables = new();

        // HOST (not Unity API): Unity loads string tables from assets; here the game hands them in.
        public void AddTable(string p_name, IDictionary<string, string> p_entries) =>
            _tables[p_name] = new Dictionary<string, string>(p_entries);

        public string GetLocalizedString(string tableReference, string tableEntryReference)
        {
            if (tableReference != null && tableEntryReference != null
                && _tables.TryGetValue(tableReference, out Dictionary<string, string> table)
                && table.TryGetValue(tableEntryReference, out string text))
            {
                return text;
            }
            return $"No translation found for '{tableEntryReference}' in {tableReference}";
        }
    }
}
