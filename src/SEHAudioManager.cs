/*
 * Plays clips from Resources/Audio through AudioSources on its own singleton object. Background
 * music uses one reused source, and sounds use a pool where an idle source is reused before a new
 * one is added. Each play first checks the player's saved music or sound setting.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理：背景音乐和音效按玩家设置（pPlayerBgMusic/pPlayerSound）播放
/// </summary>
public class SEHAudioManager : MonoSingleton<SEHAudioManager>
{
    private const string AUDIO_PATH = "Audio/";

    private AudioSource m_Background;
    private List<AudioSource> m_lstSound = new List<AudioSource>();

    public void PlayAudio(string name, bool loop, bool flag, AudioType type)
    {
        SEHPlayerData data = SEHPlayerData.Instance;
        // Only the string "1" enables playback. Any other value, including null, skips the call.
        if ((type == AudioType.BgMusic ? data.pPlayerBgMusic : data.pPlayerSound) != "1")
        {
            return;
        }
        AudioSource source;
        if (type == AudioType.BgMusic)
        {
            if (m_Background == null)
            {
                m_Background = gameObject.AddComponent<AudioSource>();
            }
            // Stopping first makes a new track replace the previous one.
            m_Background.Stop();
            source = m_Background;
        }
        else
        {
            // A finished or never-played source counts as idle, so the pool grows only when every
            // source is busy.
            source = m_lstSound.Find(s => !s.isPlaying);
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
                m_lstSound.Add(source);
            }
        }
        source.clip = Resources.Load<AudioClip>(AUDIO_PATH + name);
        source.loop = loop;
        source.Play();
    }

    public void StopAudio(string name)
    {
        foreach (AudioSource source in m_lstSound)
        {
            if (source.clip != null && source.clip.name == name)
            {
                source.Stop();
            }
        }
    }

    public void StopBackground()
    {
        if (m_Background != null)
        {
            m_Background.Stop();
        }
    }

    public void ClearAllAudio()
    {
        StopBackground();
        foreach (AudioSource source in m_lstSound)
        {
            source.Stop();
        }
    }
}
