using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// A car or helicopter. The lists hold its paint and wheel items, built from the data file.
    /// </summary>
    public class GDECarData
    {
        public string key;
        public List<GDEItemData> paint_list;
        public List<GDEItemData> wheel_list;

        public GDECarData(string key)
        {
            this.key = key;
            paint_list = GDEDataManager.GetItemList(key, "paint_list");
            wheel_list = GDEDataManager.GetItemList(key, "wheel_list");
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

        public int nowLevel
        {
            get { return PlayerPrefs.GetInt(key + "_nowLevel", GDEDataManager.GetInt(key, "nowLevel")); }
            set { PlayerPrefs.SetInt(key + "_nowLevel", value); }
        }

        public int upDateMoney
        {
            get { return PlayerPrefs.GetInt(key + "_upDateMoney", GDEDataManager.GetInt(key, "upDateMoney")); }
            set { PlayerPrefs.SetInt(key + "_upDateMoney", value); }
        }
    }
}
