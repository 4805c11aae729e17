/*
 * Gives one paint or wheel item's money and unlock flag by reading and writing GDEDataManager
 * under the item's key on each access, with nothing cached.
 */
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
            get { return GDEDataManager.GetInt(key, "money"); }
            set { GDEDataManager.SetInt(key, "money", value); }
        }

        public bool isunlcok
        {
            get { return GDEDataManager.GetBool(key, "isunlcok"); }
            set { GDEDataManager.SetBool(key, "isunlcok", value); }
        }
    }
}
