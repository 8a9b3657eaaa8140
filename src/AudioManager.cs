/*
 * Singleton that loops background music and restarts sound effects, all gated by
 * LocalDatalManager.Instance.EnableMusic. Awake loads one home track and two play tracks from
 * Resources. Update starts a clip only when the source is idle, picking it by the current
 * MusicType, so setting MusicType stops the source and the next Update plays the matching clip.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public AudioSource musicAudioSource;
    public AudioSource BtnEffectSource;
    MusicType m_playType;
    public MusicType MusicType
    {
        get
        {
            return m_playType;
        }
        set
        {
            musicAudioSource.Stop();
            m_playType = value;
        }
    }
    AudioClip[] m_playMusicArr;
    AudioClip m_homeMusic;
    void Awake()
    {
        // A second instance logs and returns, leaving Instance on the first and its own clips
        // unloaded.
        if (Instance != null)
        {
            Debug.LogError("More than one DMMusicManager found in the scene");
            return;
        }
        Instance = this;
        m_homeMusic = Resources.Load("Musics/bgm_home", typeof(AudioClip)) as AudioClip;

        m_playMusicArr = new AudioClip[2];
        for (int i = 0; i < m_playMusicArr.Length; ++i)
        {
            // i runs 0 to 1, giving the paths "Musics/game_play00" and "Musics/game_play01".
            m_playMusicArr[i] = Resources.Load("Musics/game_play0" + i, typeof(AudioClip)) as AudioClip;
        }
    }

    void Update()
    {
        if (!LocalDatalManager.Instance.EnableMusic)
        {
            if (musicAudioSource.isPlaying)
                musicAudioSource.Stop();
            return;
        }
        if (!musicAudioSource.isPlaying)
        {
            if (m_playType == MusicType.MusicPlay)
            {
                // The int Random.Range excludes its max, so this picks index 0 or 1; each time a
                // play track ends, a new one is drawn.
                musicAudioSource.clip = m_playMusicArr[Random.Range(0, m_playMusicArr.Length)];
            }
            else if (m_playType == MusicType.MusicHome)
            {
                musicAudioSource.clip = m_homeMusic;
            }
            else
            {
                musicAudioSource.clip = null;
            }
            if (musicAudioSource != null)
            {
                musicAudioSource.Play();
            }
        }
    }

    public void PlayEffect(AudioSource audio)
    {
        if (!LocalDatalManager.Instance.EnableMusic)
        {
            return;
        }
        audio.Stop();
        audio.Play();
    }

    public void StopEffect(AudioSource audio)
    {
        audio.Stop();
    }

    public void PlayBtnEffect() {
      if (!LocalDatalManager.Instance.EnableMusic)
      {
        return;
      }
      BtnEffectSource.Stop();
      BtnEffectSource.Play();
    }
}
