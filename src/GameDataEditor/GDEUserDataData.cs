/*
 * Exposes the user record's fields as properties that read and write GDEDataManager under one key
 * on each access. gameOil is the exception: it reads PlayerPrefs itself, so its default is the
 * current MaxOil rather than the file's gameOil entry.
 */
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// The saved user record. Each field lives in PlayerPrefs as "key_field", with the data file's
    /// value as the default.
    /// </summary>
    public class GDEUserDataData
    {
        public string key;

        public GDEUserDataData(string key)
        {
            this.key = key;
        }

        public int money
        {
            get { return GDEDataManager.GetInt(key, "money"); }
            set { GDEDataManager.SetInt(key, "money", value); }
        }

        public string vehicle
        {
            get { return GDEDataManager.GetString(key, "vehicle"); }
            set { GDEDataManager.SetString(key, "vehicle", value); }
        }

        public int nowlevel
        {
            get { return GDEDataManager.GetInt(key, "nowlevel"); }
            set { GDEDataManager.SetInt(key, "nowlevel", value); }
        }

        // OilAdder reads "UserData_gameOil" with MaxOil as default, so this falls back to MaxOil too.
        public float gameOil
        {
            // The name read is key_gameOil, the same name the setter writes through SetFloat, so a
            // set value reads back. With nothing saved and MaxOil 100, gameOil reads 100; after
            // setting 40 it reads 40, even if MaxOil changes later.
            get { return PlayerPrefs.GetFloat(key + "_gameOil", MaxOil); }
            set { GDEDataManager.SetFloat(key, "gameOil", value); }
        }

        public float MaxOil
        {
            get { return GDEDataManager.GetFloat(key, "MaxOil"); }
            set { GDEDataManager.SetFloat(key, "MaxOil", value); }
        }

        public float oilAddTime
        {
            get { return GDEDataManager.GetFloat(key, "oilAddTime"); }
            set { GDEDataManager.SetFloat(key, "oilAddTime", value); }
        }

        public float oilUseEmptyTime
        {
            get { return GDEDataManager.GetFloat(key, "oilUseEmptyTime"); }
            set { GDEDataManager.SetFloat(key, "oilUseEmptyTime", value); }
        }

        public int FreeModeUnockStarNumber
        {
            get { return GDEDataManager.GetInt(key, "FreeModeUnockStarNumber"); }
            set { GDEDataManager.SetInt(key, "FreeModeUnockStarNumber", value); }
        }
    }
}
