/*
 * Switches every AudioSource under this object on or off. Start subscribes to CloseAudioSource and
 * OpenAudioSource notifications and collects the child sources. One second later it disables them
 * if PersistentAudioSettings.MixerVolume is 0, and enables them otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundOpenClose : MonoBehaviour {

    public List<AudioSource> audioSource;
    public List<float> audioSourceValue;

    private void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "CloseAudioSource");
        NotificationCenter.DefaultCenter.AddObserver(this, "OpenAudioSource");
        SearchAudioSources();
        if (PersistentAudioSettings.MixerVolume == 0)
        {
            this.Invoke("CloseAudioSource",1);
        }
        else
        {
            this.Invoke("OpenAudioSource",1);
        }
    }



    public void SearchAudioSources()
    {
        // GetComponentsInChildren skips inactive objects by default, so sources on inactive
        // children are not collected.
        AudioSource[] sourceOfAudios = this.transform.GetComponentsInChildren<AudioSource>();
        audioSource.Clear();
        audioSource.AddRange(sourceOfAudios);
    }

    [ContextMenu("CloseAudioSource")]
    public void CloseAudioSource()
    {
        // Close rescans before disabling, so it also reaches sources added since Start.
        SearchAudioSources();
        for (int i = 0; i < audioSource.Count; i++)
        {
            audioSource[i].enabled = false;
        }
    }

    [ContextMenu("OpenAudioSource")]
    public void OpenAudioSource()
    {
        // Open reuses the last scan and skips entries whose objects have since been destroyed.
        for (int i = 0; i < audioSource.Count; i++)
        {
            if (audioSource[i] != null)
            {
                audioSource[i].enabled = true;
            }
        }
    }
}
