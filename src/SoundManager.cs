using UnityEngine;

/// <summary>
/// Plays the game's sounds and keeps the volumes of sounds and music.
/// </summary>
public class SoundManager : MonoBehaviour
{
    #region INSPECTOR_FIELDS

    [SerializeField] private AudioSource _soundSource;
    [SerializeField] private AudioSource _musicSource;
    [SerializeField] private AudioClip[] _sounds;   // in the order of SoundName

    #endregion

    #region BEHAVIOUR_METHODS

    void Awake()
    {
        // The first SoundManager to wake becomes Instance and outlives scene loads. A later one
        // destroys its whole GameObject, other components on it included.
        if (!Instance)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
            Destroy(gameObject);
    }

    #endregion

    #region PUBLIC_METHODS

    /// <summary>
    /// Plays the clip of the given sound through the sound source.
    /// </summary>
    public void PlaySound(SoundName sound)
    {
        // _sounds needs a clip for every SoundName, or this indexing throws.
        _soundSource.PlayOneShot(_sounds[(int)sound]);
    }

    public void SetSoundVolume(float volume)
    {
        _soundSource.volume = volume;
    }

    public void SetMusicVolume(float volume)
    {
        _musicSource.volume = volume;
    }

    #endregion

    #region FIELDS

    public enum SoundName { Click }

    public static SoundManager Instance;

    #endregion

    #region PROPERTIES

    /// <summary>
    /// The volumes are read back from the sources, so no separate copy can drift from them.
    /// </summary>
    public float SoundVolume { get { return _soundSource.volume; } }
    public float MusicVolume { get { return _musicSource.volume; } }

    #endregion
}
