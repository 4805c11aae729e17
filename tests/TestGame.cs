using UnityEngine;

// Starts each test from a fresh install: the engine reset, the scenes registered.
public static class TestGame
{
    public static void Fresh()
    {
        Host.Reset();
        FreeModeThief.OnCash = null;
        Scenes.Register();
    }

    // A player who has been through the menu once (ModeInfo's first-launch defaults are done).
    public static void FreshFreeMode(bool free)
    {
        Fresh();
        PlayerPrefs.SetInt("FristTime_Set", 1);
        PlayerPrefs.SetInt("IsFreeMode", free ? 1 : 0);
    }

    // Loads a scene as the game does; the load lands at the end of the first frame, Start runs in
    // the second.
    public static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Host.Frame();
        Host.Frame();
    }
}
