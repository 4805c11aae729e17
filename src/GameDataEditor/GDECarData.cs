/*
 * Reads and writes one vehicle's saved fields through GDEDataManager under its key, so every
 * property get or set goes straight to PlayerPrefs, with the data file as the default. Only the
 * paint and wheel lists are read once, at construction.
 */
using System.Collections.Generic;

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

        /// <summary>
        /// A missing key or field gives empty lists, not null. Each entry is a GDEItemData holding
        /// one item key.
        /// </summary>
        public GDECarData(string key)
        {
            this.key = key;
            paint_list = GDEDataManager.GetItemList(key, "paint_list");
            wheel_list = GDEDataManager.GetItemList(key, "wheel_list");
        }

        public int money
        {
            get { return GDEDataManager.GetInt(key, "money"); }
            set { GDEDataManager.SetInt(key, "money", value); }
        }

        public bool isunlcok
        {
            get { return GDEDataManager.GetBool(key, "isunlcok"); }
            set { GDEDataManager.SetBool(key, "isunlcok", value); }
        }

        public int nowLevel
        {
            get { return GDEDataManager.GetInt(key, "nowLevel"); }
            set { GDEDataManager.SetInt(key, "nowLevel", value); }
        }

        public int upDateMoney
        {
            get { return GDEDataManager.GetInt(key, "upDateMoney"); }
            set { GDEDataManager.SetInt(key, "upDateMoney", value); }
        }
    }
}
