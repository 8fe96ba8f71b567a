using System;

namespace ElleLia.Core.Localization.Data
{
    /// <summary>
    /// Looks texts up in the game's string tables.
    /// </summary>
    public static class LocalizationManager
    {
        public static string GetLocalizedText(string p_table, string p_key)
        {
            throw new NotImplementedException();
        }
    }
}
