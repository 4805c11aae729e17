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
            get { return PlayerPrefs.GetInt(key + "_money", GDEDataManager.GetInt(key, "money")); }
            set { PlayerPrefs.SetInt(key + "_money", value); }
        }

        public string vehicle
        {
            get { return PlayerPrefs.GetString(key + "_vehicle", GDEDataManager.GetString(key, "vehicle")); }
            set { PlayerPrefs.SetString(key + "_vehicle", value); }
        }

        public int nowlevel
        {
            get { return PlayerPrefs.GetInt(key + "_nowlevel", GDEDataManager.GetInt(key, "nowlevel")); }
            set { PlayerPrefs.SetInt(key + "_nowlevel", value); }
        }

        // OilAdder reads "UserData_gameOil" with MaxOil as default, so this falls back to MaxOil too.
        public float gameOil
        {
            get { return PlayerPrefs.GetFloat(key + "_gameOil", MaxOil); }
            set { PlayerPrefs.SetFloat(key + "_gameOil", value); }
        }

        public float MaxOil
        {
            get { return PlayerPrefs.GetFloat(key + "_MaxOil", GDEDataManager.GetFloat(key, "MaxOil")); }
            set { PlayerPrefs.SetFloat(key + "_MaxOil", value); }
        }

        public float oilAddTime
        {
            get { return PlayerPrefs.GetFloat(key + "_oilAddTime", GDEDataManager.GetFloat(key, "oilAddTime")); }
            set { PlayerPrefs.SetFloat(key + "_oilAddTime", value); }
        }

        public float oilUseEmptyTime
        {
            get { return PlayerPrefs.GetFloat(key + "_oilUseEmptyTime", GDEDataManager.GetFloat(key, "oilUseEmptyTime")); }
            set { PlayerPrefs.SetFloat(key + "_oilUseEmptyTime", value); }
        }

        public int FreeModeUnockStarNumber
        {
            get { return PlayerPrefs.GetInt(key + "_FreeModeUnockStarNumber", GDEDataManager.GetInt(key, "FreeModeUnockStarNumber")); }
            set { PlayerPrefs.SetInt(key + "_FreeModeUnockStarNumber", value); }
        }
    }
}
