// AudioManager: the sounds at start, play by name, the volume settings, saved settings and one copy.
using System;
using UnityEngine;
using Xunit;

public class AudioTests : SceneTest
{
    /// <summary>
    /// Array.Find gives null when no sound has the name, so a misspelt name fails as a null
    /// dereference in the assertion that uses it.
    /// </summary>
    private static Sound Sound(string name) => Array.Find(AudioManager.instance.soundsEn, s => s.name == name);

    private static void AssertVolumes(float music, float rain)
    {
        Assert.Equal(music, Sound("Music").source.volume, 4);
        Assert.Equal(rain, Sound("Rain").source.volume, 4);
    }

    [Fact]
    public void EachSoundGetsASourceAtTheSavedVolumesAndRainAndMusicPlay()
    {
        foreach (Sound sound in AudioManager.instance.soundsEn)
        {
            // With an empty prefs file, each source takes its sound's clip, pitch and loop and
            // starts at volume 0.8.
            Assert.Equal((sound.clip, sound.pitch, sound.loop, 0.8f), (sound.source.clip, sound.source.pitch, sound.source.loop, sound.source.volume));
        }
        foreach (string key in new[] { "GMusicsVolume", "GSoundsVolume", "GEffectsVolume" })
        {
            // GetFloat gives 0 for a missing key, so 1 here shows that the start stored each
            // default.
            Assert.Equal(1, PlayerPrefs.GetFloat(key));
        }
        Engine.Frame();
        // Replace drops carriage returns, so the check holds whatever line ending the console
        // writes.
        Assert.Contains("sound: Rain volume 0.8\nsound: Music volume 0.8\n", Printed.Replace("\r", ""));

        System.IO.File.WriteAllText(prefsFile, "GMusicsVolume=0.5\nGSoundsVolume=0.5\nGEffectsVolume=0.25\n");
        // Setting path clears the cached prefs, so the rebuilt scene reads the file just written:
        // music 0.8 × 0.5 × 0.5 = 0.2, rain 0.8 × 0.5 × 0.25 = 0.1.
        PlayerPrefs.path = prefsFile;
        Scene.Build();
        AssertVolumes(0.2f, 0.1f);
    }

    [Fact]
    public void PlayFindsASoundByNameAndWarnsOfAnUnknownOne()
    {
        Engine.Frame();
        AudioManager.instance.Play(Sounds.DOG_BARK);
        Assert.EndsWith("sound: DogBark volume 0.8\n", Printed.Replace("\r", ""));
        AudioManager.instance.Play("Nope");
        Assert.EndsWith("sound: DogBark volume 0.8\nSound Nope not found!\n", Printed.Replace("\r", ""));
    }

    [Fact]
    public void EachVolumeSettingChangesItsOwnSources()
    {
        // The music setting scales only music, 0.8 × 0.5 = 0.4; effects then scale only rain, 0.8
        // × 0.25 = 0.2; the sounds setting scales both, to 0.2 and 0.1.
        AudioManager.instance.SetMusicVolume(0.5f);
        AssertVolumes(0.4f, 0.8f);
        AudioManager.instance.SetEffectsVolume(0.25f);
        AssertVolumes(0.4f, 0.2f);
        AudioManager.instance.SetSoundVolume(0.5f);
        AssertVolumes(0.2f, 0.1f);
    }

    [Fact]
    public void OnlySavedSettingsOutliveExit()
    {
        MainMenu menu = Get("MainMenu").GetComponent<MainMenu>();
        AudioManager.instance.SetMusicVolume(0.5f);
        AudioManager.instance.SaveSoundSettings();
        menu.ExitGame();
        Assert.EndsWith("Exit\n", Printed.Replace("\r", ""));
        Assert.False(Application.isPlaying);

        PlayerPrefs.path = prefsFile;
        Scene.Build();
        AssertVolumes(0.4f, 0.8f);
        // This change is not saved, so the next build still reads music 0.5 and gives 0.4.
        AudioManager.instance.SetMusicVolume(1);
        Get("MainMenu").GetComponent<MainMenu>().ExitGame();

        PlayerPrefs.path = prefsFile;
        Scene.Build();
        AssertVolumes(0.4f, 0.8f);
    }

    [Fact]
    public void ASecondAudioManagerDestroysItselfAndLeavesTheFirstsSounds()
    {
        AudioManager first = AudioManager.instance;
        first.SetMusicVolume(0.5f);
        Engine.Frame();
        AudioManager second = new GameObject(ObjectNames.AUDIO_MANAGER).AddComponent<AudioManager>();
        // Because the second shares the first's Sound objects, any source the second set up would
        // show in the volumes checked below.
        second.soundsEn = first.soundsEn;
        Engine.Run(0.1f);
        Assert.Same(first, AudioManager.instance);
        Assert.Same(first, UnityEngine.Object.FindObjectOfType<AudioManager>());
        // Split gives two pieces for one occurrence, so Music started only once.
        Assert.Equal(2, Printed.Split("sound: Music").Length);
        AssertVolumes(0.4f, 0.8f);
    }
}
