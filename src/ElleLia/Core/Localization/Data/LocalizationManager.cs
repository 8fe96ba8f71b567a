/*
 * Loads every file of the localization folder once. Each file becomes a table named after the file
 * without its extension, and its JSON object maps keys to texts. GetLocalizedText triggers the
 * load on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.Localization.Settings;

namespace ElleLia.Core.Localization.Data
{
    /// <summary>
    /// Texts of the string tables: the JSON files in ElleLia/Localization.
    /// </summary>
    public static class LocalizationManager
    {
        private static bool _loaded;

        public static void LoadTables()
        {
            if (_loaded)
                return;
            // The flag is set before any file is read, so a file that fails to read or parse is
            // not retried on a later call.
            _loaded = true;
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "ElleLia", "Localization")))
                LocalizationSettings.StringDatabase.AddTable(Path.GetFileNameWithoutExtension(file),
                    JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)));
        }

        public static string GetLocalizedText(string p_table, string p_key)
        {
            LoadTables();
            return LocalizationSettings.StringDatabase.GetLocalizedString(p_table, p_key);
        }
    }
}
