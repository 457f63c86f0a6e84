/*
 * Drives one persistent audio source for the interface: a looping background clip plus one-shot
 * effect clips, all loaded from resources in Awake. Each public call first reads the player's
 * music or sound setting from MusicSound and does nothing when it is off. The one exception is
 * PlayMusic, which pauses the music when the music setting is disabled. Effects play through
 * PlayOneShot on the same source, so they overlap the background clip rather than replacing it,
 * while pausing or stopping for sound acts on that shared source.
 */
using UnityEngine;

///////////////////////////////////////////
//Data:2013-07-15 12:25
//Desc:界面声音音乐管理器
///////////////////////////////////////////
public class NGUI_Sound : MonoSingleton<NGUI_Sound>
{
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayMusic()
    {
        // Repeated calls re-apply the current music setting, and the isPlaying checks keep a
        // running clip from being restarted.
        if (MusicSound.GetMusicSetting())
        {
            if (!m_audioSource.isPlaying)
                m_audioSource.Play();
        }
        else
        {
            if (m_audioSource.isPlaying)
                m_audioSource.Pause();
        }
    }

    /// <summary>
    /// 暂停背景音乐
    /// </summary>
    public void PauseMusic()
    {
        if (MusicSound.GetMusicSetting())
        {
            if (m_audioSource.isPlaying)
            {
                m_audioSource.Pause();
            }
        }
    }

    public void PauseSound()
    {
        if (MusicSound.GetSoundSetting())
        {
            if (m_audioSource.isPlaying)
            {
                m_audioSource.Pause();
            }
        }
    }

    public void StopSound()
    {
        // Stop halts the shared source, so the background music stops as well, and only when sound
        // effects are enabled.
        if (MusicSound.GetSoundSetting())
        {
            m_audioSource.Stop();
        }
    }

    /// <summary>
    /// 播放特效音乐
    /// </summary>
    public void PlaySound(SoundEnum soundType)
    {
        if (MusicSound.GetSoundSetting())
        {
            // Any enum value not listed falls to default and plays nothing.
            switch (soundType)
            {
                case SoundEnum.Fail:
                    m_audioSource.PlayOneShot(m_failAudioClip);
                    break;
                case SoundEnum.Button:
                    m_audioSource.PlayOneShot(m_buttonAudioClip);
                    break;
                case SoundEnum.Star:
                    m_audioSource.PlayOneShot(m_starAudioClip);
                    break;
                case SoundEnum.TaskComplete:
                    m_audioSource.PlayOneShot(m_taskCompleteAudioClip);
                    break;
                case SoundEnum.TypeWriter:
                    m_audioSource.PlayOneShot(m_typewriterAudioClip);
                    break;
                case SoundEnum.Finish:
                    m_audioSource.PlayOneShot(m_finishAudioClip);
                    break;
                default:
                    break;
            }
        }
    }

    void Awake()
    {
        base.Awake();

        if (this.gameObject.GetComponent<NGUI_Sound>() == null)
        {
            this.gameObject.AddComponent<NGUI_Sound>();
        }

        if (this.gameObject.GetComponent<AudioSource>() == null)
        {
            this.gameObject.AddComponent<AudioSource>();
        }
        // The clips and the source are assigned in code, so values set in the inspector for these
        // fields are replaced here.
        this.gameObject.GetComponent<NGUI_Sound>().m_audioSource = this.gameObject.GetComponent<AudioSource>();
        // Looping only affects the background clip, since PlayOneShot effects are not repeated by
        // it.
        this.gameObject.GetComponent<AudioSource>().loop = true;

        //初始化音频类
        this.gameObject.GetComponent<NGUI_Sound>().m_buttonAudioClip = NGUITools.GetAudioClip("Sound/NGUI/Button");
        this.gameObject.GetComponent<NGUI_Sound>().m_failAudioClip = NGUITools.GetAudioClip("Sound/NGUI/Fail");
        this.gameObject.GetComponent<NGUI_Sound>().m_starAudioClip = NGUITools.GetAudioClip("Sound/NGUI/Star");
        this.gameObject.GetComponent<NGUI_Sound>().m_taskCompleteAudioClip = NGUITools.GetAudioClip("Sound/NGUI/TaskComplete");
        this.gameObject.GetComponent<NGUI_Sound>().m_typewriterAudioClip = NGUITools.GetAudioClip("Sound/NGUI/Typewriter");
        this.gameObject.GetComponent<NGUI_Sound>().m_finishAudioClip = NGUITools.GetAudioClip("Sound/NGUI/Finish");
        this.gameObject.GetComponent<AudioSource>().clip = NGUITools.GetAudioClip("Sound/NGUI/Background");
        // Keeps the sound object alive across scene loads, so the music carries on between scenes.
        DontDestroyOnLoad(this);
    }
    public void OnGUI()
    {
    }
    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    public void Update()
    {
    }
    public AudioClip m_starAudioClip;
    public AudioClip m_buttonAudioClip;
    public AudioClip m_failAudioClip;
    public AudioClip m_typewriterAudioClip;
    public AudioClip m_taskCompleteAudioClip;
    public AudioClip m_finishAudioClip;
    public AudioSource m_audioSource;
}
