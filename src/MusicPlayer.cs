/*
 * Plays background music chosen by clip name through the AudioSource on the same GameObject. Awake
 * loads the saved volume and mute flag from PlayerPrefs, writing defaults when they are absent,
 * and caches the clip names. PlaySound looks a name up in that cache and uses the matching index
 * into the clip array. Volume changes and mute toggles are saved back to PlayerPrefs at once. The
 * slow-down state is remembered so GameResumed can restore the lowered pitch that GamePaused
 * resets.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    /// <summary>
    /// Every entry must be non-null, because Init reads each clip's name.
    /// </summary>
    public AudioClip[] _BGMusicArray = new AudioClip[0];
    /// <summary>
    /// Rebuilt from _BGMusicArray in Init, index for index, so clips added to the array after Awake
    /// cannot be found by PlaySound.
    /// </summary>
    [HideInInspector]
    public string[] _ClipNames = new string[0];
    [HideInInspector]
    public float _Volume = 1f;
    /// <summary>
    /// These PlayerPrefs keys differ from the effects player's keys, so music settings are saved
    /// separately.
    /// </summary>
    string _StorageName = "BGVolume";
    string _MuteName = "BGVolumeMute";

    bool mbMute = false;

    public bool MuteStatus { get { return mbMute; } }

    private void Awake()
    {
        Init();
    }

    void Init()
    {
        // A saved volume overrides the Inspector value; on first run the Inspector value is saved
        // instead.
        if (_StorageName != string.Empty)
        {
            if (PlayerPrefs.HasKey(_StorageName))
            { _Volume = PlayerPrefs.GetFloat(_StorageName); }
            else
            { PlayerPrefs.SetFloat(_StorageName, _Volume); }
        }
        mbMute = false;
        // Mute is stored as an int, 1 for muted and 0 otherwise, and a missing key is written as
        // 0.
        if (_MuteName != string.Empty)
        {
            if (PlayerPrefs.HasKey(_MuteName))
            { mbMute = (PlayerPrefs.GetInt(_MuteName) == 1) ? true : false; }
            else
            { PlayerPrefs.SetInt(_MuteName, (mbMute) ? 1 : 0); }
        }
        // Only the volume is applied to the source here; a saved mute just keeps PlaySound from
        // starting playback.
        GetComponent<AudioSource>().volume = _Volume;
        _ClipNames = new string[_BGMusicArray.Length];
        for (int i = 0; i < _BGMusicArray.Length; i++)
        {
            _ClipNames[i] = _BGMusicArray[i].name;
        }
    }

    public float Volume
    {
        get { return _Volume; }
        // The new volume is applied and saved immediately, replacing any per-call factor PlaySound
        // set on the source.
        set { _Volume = value; GetComponent<AudioSource>().volume = _Volume; PlayerPrefs.SetFloat(_StorageName, _Volume); }
    }

    public void ToggleMusic()
    {
        // The new state is the inverse of the saved flag, not of mbMute: a saved 1 gives unmuted
        // and Play, a saved 0 gives muted and Pause.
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
            Debug.Log("Add Music Clip in Array First");
            return;
        }
        bool isFound = false;
        int foundIndex = 0;
        // The loop does not break, so if two clips share a name the last one wins; an unknown name
        // leaves isFound false and only logs.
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
            // The clip is assigned even while muted, so a later toggle to unmuted plays this
            // track.
            GetComponent<AudioSource>().clip = _BGMusicArray[foundIndex];
            if (!mbMute)
            {
                // The per-call volume scales the saved volume, for example 0.5 times 0.8 gives
                // 0.4.
                GetComponent<AudioSource>().volume = pVolume * _Volume;
                GetComponent<AudioSource>().Play();
            }

        }
        else
            Debug.Log("Music Player : " + fileName + " Clip is not Found");
    }

    //To Pause Current Playing Playing Music
    public void Pause()
    {
        GetComponent<AudioSource>().Pause();
    }

    //To Resume Current Paused Music
    public void Resume()
    {
        GetComponent<AudioSource>().Play();
    }

    //To Stope Current Playing Music
    public void Stop()
    {
        GetComponent<AudioSource>().Stop();
    }


    /// <summary>
    /// Remembered so GameResumed can bring the slowed pitch back.
    /// </summary>
    bool mbSlowDown = false;
    //Method for Muffling Music in case of Slow Motion Effect
    public void OnSlowDown(bool pState = true)
    {
        if (pState)
        {
            // Half pitch plays the clip at half speed and an octave lower.
            GetComponent<AudioSource>().pitch = 0.5f;
        }
        else
        {
            GetComponent<AudioSource>().pitch = 1f;
        }
        mbSlowDown = pState;
    }

    #region This methods are Wake during while Changing Scenes

    public void GamePaused()
    {
        // Only the pitch is reset; playback itself is not paused here.
        GetComponent<AudioSource>().pitch = 1f;
    }

    public void GameResumed()
    {
        if (mbSlowDown)
            GetComponent<AudioSource>().pitch = 0.5f;
        else
            GetComponent<AudioSource>().pitch = 1f;
    }
    #endregion
}
