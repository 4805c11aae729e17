// Stand-in for the MasterAudio plug-in. Audio is a device: nothing is played; it keeps which sounds
// were played and which groups are paused, for a test to read.
using System.Collections.Generic;
using UnityEngine;

public static class MasterAudio
{
    public static List<string> playedSounds = new List<string>();
    public static HashSet<string> pausedGroups = new HashSet<string>();

    internal static void Clear()
    {
        playedSounds.Clear();
        pausedGroups.Clear();
    }

    public static void PlaySound(string sound, float volume = 1) { playedSounds.Add(sound); }
    public static void PauseSoundGroup(string group) { pausedGroups.Add(group); }
    public static void UnpauseSoundGroup(string group) { pausedGroups.Remove(group); }
    public static void StopAllOfSound(string sound) { Debug.Log("MasterAudio: stop " + sound); }
}

// MasterAudio's volumes, kept in PlayerPrefs; 1 until set.
public static class PersistentAudioSettings
{
    public static float MixerVolume
    {
        get { return PlayerPrefs.GetFloat("MixerVolume", 1); }
        set { PlayerPrefs.SetFloat("MixerVolume", value); }
    }

    public static float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1); }
        set { PlayerPrefs.SetFloat("MusicVolume", value); }
    }
}

namespace MasterAudioUtils
{
    // Only so that the namespace the game's scripts name exists.
    static class Names
    {
    }
}
