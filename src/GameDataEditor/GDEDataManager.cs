using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameDataEditor
{
    /// <summary>
    /// Reads the default field values from gde_data.json, parsed once on first use. A missing
    /// entry or field gives 0, false, null or an empty list.
    /// </summary>
    static class GDEDataManager
    {
        static JsonElement root = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "gde_data.json"))).RootElement;

        static bool TryGet(string key, string field, out JsonElement value)
        {
            value = default(JsonElement);
            JsonElement entry;
            return root.TryGetProperty(key, out entry) && entry.TryGetProperty(field, out value);
        }

        public static int GetInt(string key, string field)
        {
            JsonElement value;
            return TryGet(key, field, out value) ? value.GetInt32() : 0;
        }

        public static float GetFloat(string key, string field)
        {
            JsonElement value;
            return TryGet(key, field, out value) ? value.GetSingle() : 0;
        }

        public static string GetString(string key, string field)
        {
            JsonElement value;
            return TryGet(key, field, out value) ? value.GetString() : null;
        }

        public static bool GetBool(string key, string field)
        {
            JsonElement value;
            return TryGet(key, field, out value) && value.GetBoolean();
        }

        // The field holds an array of item keys.
        public static List<GDEItemData> GetItemList(string key, string field)
        {
            List<GDEItemData> list = new List<GDEItemData>();
            JsonElement value;
            if (TryGet(key, field, out value))
            {
                foreach (JsonElement item in value.EnumerateArray())
                {
                    list.Add(new GDEItemData(item.GetString()));
                }
            }
            return list;
        }
    }
}
