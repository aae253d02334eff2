/*
 * Plays named sounds from one of two inspector-filled arrays, chosen by locale, and keeps each
 * AudioSource volume at the clip's own volume times a master volume times a music or effects
 * volume. One instance survives scene loads, and duplicates destroy themselves in Awake. Awake
 * loads the three volumes from PlayerPrefs before configuring sources. The setters recompute live
 * volumes, and SaveSoundSettings writes them back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Starts as English, so Awake picks soundsEn; the Russian array is used only if this value is
    /// RUS when Awake runs.
    /// </summary>
    private string Current_local = Localization.ENG_LOCAL;
    private Dictionary<string, Sound[]> soundAll;
    public Sound[] soundsEn;
    public Sound[] soundsRus;
    private Sound[] sounds;
    private string DefaultBGMusic = "BgMusic";

    public static AudioManager instance;

    [Range(0f, 1f)]
    public float GMusicsVolume;
    [Range(0f, 1f)]
    public float GSoundsVolume;
    [Range(0f, 1f)]
    public float GEffectsVolume;



    void Awake()
    {
        if (instance == null)
            instance = this;
        else
        {
            // A second manager removes its whole GameObject and returns before touching any
            // sources.
            Destroy(gameObject);
            return;
        }

        soundAll = new Dictionary<string, Sound[]>() {
            { Localization.ENG_LOCAL, soundsEn},
            { Localization.RUS_LOCAL, soundsRus},
        };

        sounds = soundAll[Current_local];

        // Keeps this object when a new scene loads, so AudioManager.instance stays usable in later
        // scenes.
        DontDestroyOnLoad(gameObject);

        // Must run before the loop, which reads all three volume fields.
        LoadVolumeSettings();
        float multiplier = 1;

        foreach (Sound s in sounds)
        {
            if (s.source == null)
            {
                // Each Sound without a source gets its own AudioSource on this manager's
                // GameObject.
                s.source = gameObject.AddComponent<AudioSource>();
            }
            s.source.clip = s.clip;
            if(s.TypeSource == TypeSound.Music)
                multiplier = GMusicsVolume;
            else if (s.TypeSource == TypeSound.Effects)
                multiplier = GEffectsVolume;

            // Example: clip volume 0.8, master 0.5 and music 0.5 give 0.2.
            s.source.volume = s.volume * GSoundsVolume * multiplier;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    /// <summary>
    /// Each key is read if present; otherwise the volume defaults to 1 and is written back, so a
    /// first run stores full volume.
    /// </summary>
    private void LoadVolumeSettings()
    {
        //GMusicsVolume
        if (PlayerPrefs.HasKey("GMusicsVolume"))
        {
            GMusicsVolume = PlayerPrefs.GetFloat("GMusicsVolume");
        }
        else
        {
            GMusicsVolume = 1;
            PlayerPrefs.SetFloat("GMusicsVolume", GMusicsVolume);
        }

        //GSoundsVolume
        if (PlayerPrefs.HasKey("GSoundsVolume"))
        {
            GSoundsVolume = PlayerPrefs.GetFloat("GSoundsVolume");
        }
        else
        {
            GSoundsVolume = 1;
            PlayerPrefs.SetFloat("GSoundsVolume", GSoundsVolume);
        }

        //GEffectsVolume
        if (PlayerPrefs.HasKey("GEffectsVolume"))
        {
            GEffectsVolume = PlayerPrefs.GetFloat("GEffectsVolume");
        }
        else
        {
            GEffectsVolume = 1;
            PlayerPrefs.SetFloat("GEffectsVolume", GEffectsVolume);
        }
    }

    void Start()
    {
        Play("Rain");
        Play("Music");
    }

    public void Play(string name)
    {
        // Finds the first Sound whose name matches exactly, searching only the active locale's
        // array.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound " + name + " not found!");
            return;
        }
        s.source.Play();
    }

    public void SetMusicVolume(float vol)
    {
        GMusicsVolume = vol;
        // Only music sources change; the stored music volume is updated even when none are found.
        Sound[] sndsVolume = Array.FindAll(sounds, sound => sound.TypeSource == TypeSound.Music);

        if (sndsVolume.Length == 0)
        {
            Debug.LogWarning("Musics not found!");
            return;
        }

        foreach (Sound s in sndsVolume)
        {
            s.source.volume = s.volume * GMusicsVolume * GSoundsVolume;
        }

    }

    public void SetEffectsVolume(float vol)
    {
        GEffectsVolume = vol;
        // Same recomputation as SetMusicVolume, limited to sounds typed as effects.
        Sound[] sndsVolume = Array.FindAll(sounds, sound => sound.TypeSource == TypeSound.Effects);

        if (sndsVolume.Length == 0)
        {
            Debug.LogWarning("Effects not found!");
            return;
        }

        foreach (Sound s in sndsVolume)
        {
            s.source.volume = s.volume * GEffectsVolume * GSoundsVolume;
        }

    }

    public void SetSoundVolume(float vol)
    {
        GSoundsVolume = vol;

        if (sounds.Length == 0)
        {
            Debug.LogWarning("Sounds not found!");
            return;
        }

        float multiplier = 1;

        // Every source is recomputed because the master volume scales all categories.
        foreach (Sound s in sounds)
        {
            if (s.TypeSource == TypeSound.Music)
                multiplier = GMusicsVolume;
            else if (s.TypeSource == TypeSound.Effects)
                multiplier = GEffectsVolume;
            s.source.volume = s.volume * GSoundsVolume * multiplier;
        }
    }

    /// <summary>
    /// The setters change volumes only in memory; this writes them to the same keys that
    /// LoadVolumeSettings reads.
    /// </summary>
    public void SaveSoundSettings()
    {
        PlayerPrefs.SetFloat("GMusicsVolume", GMusicsVolume);
        PlayerPrefs.SetFloat("GSoundsVolume", GSoundsVolume);
        PlayerPrefs.SetFloat("GEffectsVolume", GEffectsVolume);
    }

}
