using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// A level's saved stars, 0 until saved.
    /// </summary>
    public class GDELevelDataData
    {
        public string key;

        public GDELevelDataData(string key)
        {
            this.key = key;
        }

        public int nowStars
        {
            get { return PlayerPrefs.GetInt(key + "_nowStars", GDEDataManager.GetInt(key, "nowStars")); }
            set { PlayerPrefs.SetInt(key + "_nowStars", value); }
        }
    }
}
