/*
 * Reads gde_data.json from the program's base directory once and answers typed lookups of a field
 * on a keyed entry. Each getter asks PlayerPrefs for the name key_field and passes the file's
 * value as the default, so a saved value wins and the file supplies the rest. Setters write only
 * to PlayerPrefs and never change the file. All getters reach the parsed document through TryGet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Saved fields, with defaults from gde_data.json, parsed once on first use. A missing entry or
    /// field gives 0, false, null or an empty list.
    /// </summary>
    static class GDEDataManager
    {
        /// <summary>
        /// As a static field initializer this runs on first use of the class. A missing or
        /// unparsable file makes it throw a TypeInitializationException, and every later use of the
        /// class throws again.
        /// </summary>
        static JsonElement root = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "gde_data.json"))).RootElement;

        static bool TryGet(string key, string field, out JsonElement value)
        {
            value = default(JsonElement);
            JsonElement entry;
            // Both the entry and its field must exist. TryGetProperty throws if root or the entry
            // is not a JSON object.
            return root.TryGetProperty(key, out entry) && entry.TryGetProperty(field, out value);
        }

        // A saved field lives in PlayerPrefs as "key_field"; the data file gives its default.
        public static int GetInt(string key, string field)
        {
            JsonElement value;
            // The default is looked up on every call. With nothing saved under car1_money and a
            // file value of 500, this gives 500; after SetInt("car1", "money", 300) it gives 300.
            // GetInt32 throws if the file's value is not an integer.
            return PlayerPrefs.GetInt(key + "_" + field, TryGet(key, field, out value) ? value.GetInt32() : 0);
        }

        public static void SetInt(string key, string field, int value)
        {
            PlayerPrefs.SetInt(key + "_" + field, value);
        }

        public static float GetFloat(string key, string field)
        {
            JsonElement value;
            return PlayerPrefs.GetFloat(key + "_" + field, TryGet(key, field, out value) ? value.GetSingle() : 0);
        }

        public static void SetFloat(string key, string field, float value)
        {
            PlayerPrefs.SetFloat(key + "_" + field, value);
        }

        public static string GetString(string key, string field)
        {
            JsonElement value;
            return PlayerPrefs.GetString(key + "_" + field, TryGet(key, field, out value) ? value.GetString() : null);
        }

        public static void SetString(string key, string field, string value)
        {
            PlayerPrefs.SetString(key + "_" + field, value);
        }

        // Saved as 0 or 1.
        public static bool GetBool(string key, string field)
        {
            JsonElement value;
            // A file value of true makes the default 1. The result is true only for a stored 1, so
            // any other saved number reads false.
            return PlayerPrefs.GetInt(key + "_" + field, TryGet(key, field, out value) && value.GetBoolean() ? 1 : 0) == 1;
        }

        public static void SetBool(string key, string field, bool value)
        {
            PlayerPrefs.SetInt(key + "_" + field, value ? 1 : 0);
        }

        // The field holds an array of item keys.
        public static List<GDEItemData> GetItemList(string key, string field)
        {
            List<GDEItemData> list = new List<GDEItemData>();
            JsonElement value;
            if (TryGet(key, field, out value))
            {
                // EnumerateArray throws if the field is not an array. GetString throws for an
                // element that is neither a string nor null.
                foreach (JsonElement item in value.EnumerateArray())
                {
                    list.Add(new GDEItemData(item.GetString()));
                }
            }
            return list;
        }
    }
}
