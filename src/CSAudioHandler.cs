using SLua;
using UnityEngine;

/// <summary>
/// One sound CSAudioMgr plays: its own AudioSource on a GameObject (several handlers may share one
/// GameObject), the config it plays by, and its volume and fade state.
/// </summary>
[CustomLuaClass]
public class CSAudioHandler
{
    public GameObject gameObject;
    /// <summary>
    /// Where a 3D sound without an object is created.
    /// </summary>
    public Vector3 pos;

    public string AudioName = string.Empty;
    public CSAudioConfig Config;
    public CSAudioGroup Group;
    public CSAudioGroupConfig GroupConfig;

    public bool IsSfx = true;
    public bool IsLoop = false;
    public bool IsPlaying = false;
    public bool IsDestroyed = false;
    public bool NeedDestroyGameObject = false;
    /// <summary>
    /// The handler's level before the master volume.
    /// </summary>
    public float Volume = 1;

    public bool IsFading = false;
    public float FadeToVolume = 0;
    public float FadeSpeed = 0;
    public bool DestroyWhenDoneFade = false;

    /// <summary>
    /// The clip of a list or random play, and the pause left before the next one.
    /// </summary>
    public int AudioIndex = 0;
    public float TimeToNext = 0;

    private AudioSource m_audio_source;

    public static CSAudioHandler GetHandler(GameObject go)
    {
        CSAudioHandler handler = new CSAudioHandler();
        handler.gameObject = go;
        return handler;
    }

    /// <summary>
    /// The handler's own AudioSource, added to its GameObject on first use.
    /// </summary>
    public AudioSource audioSource
    {
        get
        {
            if (m_audio_source == null)
            {
                m_audio_source = gameObject.AddComponent<AudioSource>();
            }
            return m_audio_source;
        }
    }

    public AudioSource RawgetAudioSource()
    {
        return m_audio_source;
    }

    public string GetAudioName()
    {
        return AudioName;
    }

    /// <summary>
    /// Moves Volume towards toVolume by speed a second; with destroyWhenDone the handler is destroyed
    /// once there.
    /// </summary>
    public void FadeVolume(float toVolume, float speed, bool destroyWhenDone)
    {
        FadeToVolume = toVolume;
        FadeSpeed = speed;
        DestroyWhenDoneFade = destroyWhenDone;
        IsFading = true;
    }

    public void OnDestroy()
    {
        CSAudioMgr.OnHandlerDestroy(this);
        IsPlaying = false;
        IsFading = false;
        if (m_audio_source != null)
        {
            m_audio_source.Stop();
            Object.Destroy(m_audio_source);
        }
        m_audio_source = null;
        IsDestroyed = true;
    }
}
