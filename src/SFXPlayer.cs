/*
 * Plays sound effects chosen by clip name as one-shots on the AudioSource of the same GameObject,
 * so effects can overlap. Awake restores the saved volume and mute flag from PlayerPrefs, writing
 * defaults when they are absent, and caches the clip names that PlaySound searches. Volume changes
 * and mute toggles are saved at once. GamePaused stops every active AudioSource in the scene and
 * GameResumed starts those that were playing again, each at its own saved playback time.
 */
using System.Collections.Generic;
using UnityEngine;

public class SFXPlayer : MonoBehaviour
{
    /// <summary>
    /// Every entry must be non-null, since Init reads each clip's name; names are cached once in
    /// Awake.
    /// </summary>
    public AudioClip[] _SFXArray = new AudioClip[0];
    [HideInInspector]
    public string[] _ClipNames = new string[0];
    [HideInInspector]
    public float _Volume = 1f;
    /// <summary>
    /// These keys differ from the music player's keys, so effect volume and mute are saved
    /// independently.
    /// </summary>
    string _StorageName = "SFXVolume";
    string _MuteName = "SFXVolumeMute";

    bool mbMute = false;

    public bool MuteStatus { get { return mbMute; } }

    private void Awake()
    {
        Init();
    }

    void Init()
    {
        // A saved volume wins over the Inspector value; on first run the Inspector value is
        // written.
        if (_StorageName != string.Empty)
        {
            if (PlayerPrefs.HasKey(_StorageName))
            { _Volume = PlayerPrefs.GetFloat(_StorageName); }
            else
            { PlayerPrefs.SetFloat(_StorageName, _Volume); }
        }
        mbMute = false;
        // Stored as 1 for muted and 0 otherwise; a missing key is written as 0 and the flag starts
        // false.
        if (_MuteName != string.Empty)
        {
            if (PlayerPrefs.HasKey(_MuteName))
            { mbMute = (PlayerPrefs.GetInt(_MuteName) == 1) ? true : false; }
            else
            { PlayerPrefs.SetInt(_MuteName, (mbMute) ? 1 : 0); }
        }
        GetComponent<AudioSource>().volume = _Volume;
        _ClipNames = new string[_SFXArray.Length];
        for (int i = 0; i < _SFXArray.Length; i++)
        {
            _ClipNames[i] = _SFXArray[i].name;
        }
    }

    public float Volume
    {
        get { return _Volume; }
        set { _Volume = value; GetComponent<AudioSource>().volume = _Volume; PlayerPrefs.SetFloat(_StorageName, _Volume); }
    }

    public void ToggleSFX()
    {
        // This flips the saved flag rather than mbMute: a saved 1 becomes unmuted and Play, a
        // saved 0 becomes muted and Pause.
        mbMute = PlayerPrefs.GetInt(_MuteName) == 1 ? false : true;
        PlayerPrefs.SetInt(_MuteName, (mbMute) ? 1 : 0);

        if (mbMute)
        {
            GetComponent<AudioSource>().Pause();
        }
        else
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void PlaySound(string fileName = "", float pVolume = 1f)
    {
        if (_ClipNames.Length == 0)
        {
            Debug.Log("Add SFX Clip in Array First");
            return;
        }
        bool isFound = false;
        int foundIndex = 0;
        // Without a break, the last clip with a matching name is used.
        for (int i = 0; i < _ClipNames.Length; i++)
        {
            if (_ClipNames[i] == fileName)
            {
                isFound = true;
                foundIndex = i;
            }
        }

        if (isFound)
        {
            // While muted, a found clip is simply skipped and nothing is queued.
            if (!mbMute)
            {
                // PlayOneShot leaves the source's clip unchanged, so several effects can sound at
                // once; the volume scale is pVolume times _Volume, for example 1 and 0.6 give 0.6.
                GetComponent<AudioSource>().PlayOneShot(_SFXArray[foundIndex], pVolume * _Volume);
            }
        }
        else
            Debug.Log ("SFXPlayer :" + fileName + " Clip is not Found");
    }

    //To Pause Current Playing Playing Music
    public void Pause()
    {
       GetComponent<AudioSource>().Pause ();
    }

    //To Resume Current Paused Music
    public void Resume()
    {
        GetComponent<AudioSource>().Play ();
    }

    //To Stope Current Playing Music
    public void Stop()
    {
       GetComponent<AudioSource>().Stop ();
    }


    /// <summary>
    /// Set by OnSlowDown; the pause and resume methods in this class do not read it.
    /// </summary>
    bool mbSlowDown = false;
    //Method for Muffling Music in case of Slow Motion Effect
    public void OnSlowDown(bool pState = true)
    {
        if (pState)
        {
            GetComponent<AudioSource>().pitch = 0.5f;
        }
        else
        {
            GetComponent<AudioSource>().pitch = 1f;
        }
        mbSlowDown = pState;
    }

    /// <summary>
    /// The playback time of each source that was playing when GamePaused stopped it.
    /// </summary>
    Dictionary<AudioSource, float> mTimes = new Dictionary<AudioSource, float>();
    #region This methods are Wake during while Changing Scenes

    public void GamePaused()
    {
        // FindObjectsOfType returns components on active objects only, so sources on inactive
        // objects are left alone.
        AudioSource[] sources = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        mTimes.Clear();

        // Each pass records the time of a playing source and stops it.
        foreach (AudioSource audio in sources)
        {
            if (audio.isPlaying)
                mTimes[audio] = audio.time;
            audio.Stop();
        }


    }

    public void GameResumed()
    {
        AudioSource[] sources = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        // Each pass starts a source that GamePaused stopped again, at the time it had then.
        foreach (AudioSource audio in sources)
        {
            if (mTimes.ContainsKey(audio))
            {
                audio.Play();
                audio.time = mTimes[audio];
            }
        }
    }
    #endregion
}
