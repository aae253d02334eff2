/*
 * One inspector entry for AudioManager: TypeSource picks the volume category, and Awake creates
 * source if it is empty.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(1f, 3f)]
    public float pitch;

    public bool loop;
    public TypeSound TypeSource;

    public AudioSource source;
}
