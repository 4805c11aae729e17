using UnityEngine;
using GameDataEditor;

/// <summary>
/// Kept singleton that holds the saved user data and the per-run flags.
/// </summary>
public class Main : MonoBehaviour
{
    private static Main sington;

    // The values GetUserData().vehicle is compared with.
    public string car = "car";
    public string helicopter = "helicopter";

    // True at each start of the game, until the player leaves the cover.
    public bool isfirstgame = true;
    public bool isFirstFree;

    private GDEUserDataData userData;

    public static Main Sington()
    {
        if (sington == null)
        {
            GameObject go = new GameObject();
            go.name = "MainSington";
            DontDestroyOnLoad(go);
            sington = go.AddComponent<Main>();
        }
        return sington;
    }

    public GDEUserDataData GetUserData()
    {
        if (userData == null)
        {
            userData = new GDEUserDataData(GDEItemKeys.UserData_UserData);
        }
        return userData;
    }

    // Level keys run from level1, so index i is level i + 1.
    public GDELevelDataData GetNowLevelData(int i)
    {
        return new GDELevelDataData("level" + (i + 1));
    }

    /// <summary>
    /// Plays the clip from Resources on a new source on Main's object; null if there is no such clip.
    /// </summary>
    public static AudioSource PlaySoundEffect(string name)
    {
        AudioClip clip = Resources.Load<AudioClip>(name);
        if (clip == null)
        {
            return null;
        }
        AudioSource source = Sington().gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.Play();
        return source;
    }
}
