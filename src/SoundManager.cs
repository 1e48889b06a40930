using UnityEngine;

/// <summary>
/// Plays the clip of a given name from Clips: music loops on one AudioSource, sound effects play
/// on another. Kept across scene loads, since screens play a sound as they load the next one.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioClip[] Clips;
    public AudioSource Music;
    public AudioSource Sfx;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Music = gameObject.AddComponent<AudioSource>();
        Music.loop = true;
        Sfx = gameObject.AddComponent<AudioSource>();
    }

    public static void PlayMusic(string name)
    {
        Instance.Music.clip = Instance.GetClip(name);
        Instance.Music.Play();
    }

    public static void PlaySfx(string name)
    {
        Instance.Sfx.clip = Instance.GetClip(name);
        Instance.Sfx.Play();
    }

    AudioClip GetClip(string name)
    {
        foreach (AudioClip clip in Clips)
        {
            if (clip.name == name)
                return clip;
        }
        Debug.Log("Sound " + name + " is missing");
        return null;
    }
}
