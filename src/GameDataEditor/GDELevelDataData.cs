/*
 * Reads and writes a level's nowStars under its key through GDEDataManager on each access.
 */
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
            get { return GDEDataManager.GetInt(key, "nowStars"); }
            set { GDEDataManager.SetInt(key, "nowStars", value); }
        }
    }
}
