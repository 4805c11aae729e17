using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// A paint or wheel item of a vehicle.
    /// </summary>
    public class GDEItemData
    {
        public string key;

        public GDEItemData(string key)
        {
            this.key = key;
        }

        public int money
        {
            get { return PlayerPrefs.GetInt(key + "_money", GDEDataManager.GetInt(key, "money")); }
            set { PlayerPrefs.SetInt(key + "_money", value); }
        }

        public bool isunlcok
        {
            get { return PlayerPrefs.GetInt(key + "_isunlcok", GDEDataManager.GetBool(key, "isunlcok") ? 1 : 0) == 1; }
            set { PlayerPrefs.SetInt(key + "_isunlcok", value ? 1 : 0); }
        }
    }
}
