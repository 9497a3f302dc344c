/*
 * Plays, stops, pauses and mutes audio sources held in a serialized list on a singleton, finding
 * each by its GameObject name. SoundPlayer components call these static methods with an enum name
 * and a sound type; BGM sources loop and replace one another, while SE sources play once. The mute
 * flag is saved in PlayerPrefs and reapplied to every listed source when the manager starts.
 */
using System.Collections.Generic;
using UnityEngine;
using Cross;

public class SoundManager : Singleton<SoundManager>
{
    public const string MuteKey = "SoundManager.MuteKey";

    [SerializeField]
    List<AudioSource> audioSourceList;

    AudioSource bgm;

    bool mute;

    void Start()
    {
        // Reads the saved flag and writes it back, so every listed source gets the stored mute
        // state at startup.
        Mute = Mute;
    }

    public static bool Mute
    {
        get
        {
            if (Instance == null)
            {
                return false;
            }

            // The getter reloads the flag from PlayerPrefs on each call, so the field only mirrors
            // the last read or write.
            Instance.mute = PlayerPrefs.GetInt(MuteKey, 0) == 1;

            return Instance.mute;
        }
        set
        {
            // With no listed sources the value is neither applied nor saved.
            if (Instance == null || AudioSourceList == null || AudioSourceList.Count <= 0)
            {
                return;
            }

            for (int i = 0, n = AudioSourceList.Count; i < n; ++i)
            {
                if (AudioSourceList[i] == null)
                {
                    continue;
                }

                AudioSourceList[i].mute = value;
            }

            PlayerPrefs.SetInt(MuteKey, value ? 1 : 0);
            PlayerPrefs.Save();

            Instance.mute = value;
        }
    }

    public static List<AudioSource> AudioSourceList
    {
        get
        {
            // An empty list is returned as null, so callers need only a null check.
            if (Instance == null || Instance.audioSourceList == null || Instance.audioSourceList.Count <= 0)
            {
                return null;
            }

            return Instance.audioSourceList;
        }
    }

    public static AudioSource Play(Sound name, SoundType type)
    {
        // The enum value's name must match a source's GameObject name.
        return Play(name.ToString(), type);
    }

    public static AudioSource Play(string name, SoundType type, float volume)
    {
        if (Instance == null)
        {
            return null;
        }

        var source = AudioSource(name);
        if (source == null)
        {
            return null;
        }

        return Play(source, type, volume);
    }

    public static AudioSource Play(string name, SoundType type)
    {
        if (Instance == null)
        {
            return null;
        }

        var source = AudioSource(name);
        if (source == null)
        {
            return null;
        }

        // Passes the source's own volume, so it replays at whatever volume was last written onto
        // it.
        return Play(source, type, source.volume);
    }

    public static AudioSource Play(AudioSource @as, SoundType type)
    {
        if (@as == null)
        {
            return null;
        }

        return Play(@as, type, @as.volume);
    }

    public static AudioSource Play(AudioSource @as, SoundType type, float volume)
    {
        switch (type)
        {
        // Only one BGM plays at a time: asking for the current one while it plays returns it
        // without restarting, and any other one (or a stopped or paused current one) stops the old
        // track first.
        case SoundType.BGM:
            if (Instance.bgm == @as && @as.isPlaying)
            {
                return Instance.bgm;
            }

            if (Instance.bgm != null)
            {
                Instance.bgm.Stop();
            }

            Instance.bgm = @as;
            @as.loop = true;
            break;
        case SoundType.SE:
            @as.loop = false;
            break;
        }

        // Any other type leaves loop as it was; the volume set here stays on the source for later
        // calls that reuse source.volume.
        @as.volume = volume;
        
        @as.Play();

        return @as;
    }

    public static void Stop(string name)
    {
        var source = AudioSource(name);
        if (source == null)
        {
            return;
        }

        // Stopping by name skips sources that are not playing, while Stop by source stops
        // unconditionally.
        if (!source.isPlaying)
        {
            return;
        }

        Stop(source);
    }

    public static void Stop(AudioSource @as)
    {
        if (@as == null)
        {
            return;
        }

        @as.Stop();
    }

    public static void Pause(string name)
    {
        var source = AudioSource(name);
        if (source == null)
        {
            return;
        }

        if (!source.isPlaying)
        {
            return;
        }

        Pause(source);
    }

    public static void Pause(AudioSource @as)
    {
        if (@as == null)
        {
            return;
        }

        @as.Pause();
    }

    static AudioSource AudioSource(string name)
    {
        var list = AudioSourceList;
        if (list == null)
        {
            return null;
        }

        for (int i = 0, n = list.Count; i < n; ++i)
        {
            if (list[i] == null)
            {
                continue;
            }

            // Returns the first match, so when two sources share a name the later one is never
            // found by name.
            if (list[i].gameObject.name == name)
            {
                return list[i];
            }
        }

        return null;
    }
}

/// <summary>
/// Drives one sound from a GameObject's life cycle: flags choose whether enabling or clicking plays
/// it, whether disabling stops it, and whether the object is destroyed once playback ends.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    [SerializeField]
    Sound sound;

    [SerializeField]
    SoundType type;

    [SerializeField]
    bool enable;

    [SerializeField]
    bool disable;

    [SerializeField]
    bool click;

    [SerializeField]
    bool destroy;

    AudioSource audioSource;

    public void Play()
    {
        if (gameObject.activeSelf)
        {
            var name = sound.ToString();
            // The cached source is looked up again only when the enum's name no longer matches it,
            // for example after sound was changed.
            if (audioSource == null || audioSource.gameObject.name != name)
            {
                audioSource = SoundManager.Play(name, type);
            }
            else
            {
                SoundManager.Play(audioSource, type);
            }
        }
        else
        {
            // When inactive, activation triggers OnEnable, which plays only if enable is set.
            gameObject.SetActive(true);
        }
    }

    public void Stop()
    {
        if (audioSource == null)
        {
            return;
        }

        // An active object is deactivated, leaving the stop to OnDisable, which acts only for
        // non-SE types with disable set.
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        else
        {
            SoundManager.Stop(audioSource);
        }
    }

    public void Pause()
    {
        if (audioSource == null)
        {
            return;
        }

        if (gameObject.activeSelf)
        {
            // Paused here, as deactivating alone leaves it playing unless disable has OnDisable
            // stop it.
            SoundManager.Pause(audioSource);
            gameObject.SetActive(false);
        }
        else
        {
            SoundManager.Pause(audioSource);
        }
    }

    void Update()
    {
        // Checked each frame: once a played source has finished, the cache is cleared and the
        // object is handed to GameObjectCustom.Destroy.
        if (destroy && audioSource != null && !audioSource.isPlaying)
        {
            audioSource = null;
            GameObjectCustom.Destroy(gameObject);
        }
    }

    void OnEnable()
    {
        if (!enable)
        {
            return;
        }

        Play();
    }

    void OnDisable()
    {
        // Sound effects are left to finish even when disable is set.
        if (type == SoundType.SE)
        {
            return;
        }

        if (!disable)
        {
            return;
        }

        SoundManager.Stop(audioSource);
    }

    void OnClick()
    {
        if (!click)
        {
            return;
        }

        Play();
    }
}
