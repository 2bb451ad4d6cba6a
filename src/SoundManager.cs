/*
 * Serializable entries pair a BGM or SE enum value with a clip and a volume from 0 to 1. A
 * persistent SoundManager looks these entries up by enum to play them. BGM uses a looping source
 * that replaces its current clip, while SE is layered on a separate source with PlayOneShot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BGMSoundData
{
    public enum BGM
    {
        Title,  //タイトル
        Dungeon,    //ダンジョン
        Hoge,
    }

    public BGM bgm;
    public AudioClip audioClip;
    [Range(0f, 1f)]
    public float volume = 1f;
}

[System.Serializable]
public class SESoundData
{
    public enum SE
    {
        Attack, //攻撃
        Damage, //被ダメージ
        Hoge,
    }

    public SE se;
    public AudioClip audioClip;
    [Range(0f, 1f)]
    public float volume = 1f;
}

/// <summary>
/// Plays the BGM and SE entries set in the inspector. One instance is kept across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
    [SerializeField]
    AudioSource bgmAudioSource;
    [SerializeField]
    AudioSource seAudioSource;

    [SerializeField]
    List<BGMSoundData> bgmSoundDatas;
    [SerializeField]
    List<SESoundData> seSoundDatas;

    public static SoundManager Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    //BGMをループ再生
    public void PlayBGM(BGMSoundData.BGM bgm)
    {
        // List.Find returns the first entry with this enum value, so any later duplicates are
        // ignored. With no match it returns null, and the next line throws.
        BGMSoundData data = bgmSoundDatas.Find(data => data.bgm == bgm);
        bgmAudioSource.clip = data.audioClip;
        bgmAudioSource.volume = data.volume;
        bgmAudioSource.loop = true;
        bgmAudioSource.Play();
    }

    //SEを一回再生
    public void PlaySE(SESoundData.SE se)
    {
        // This uses the same first-match lookup as PlayBGM. PlayOneShot does not stop sounds
        // already playing on this source.
        SESoundData data = seSoundDatas.Find(data => data.se == se);
        seAudioSource.PlayOneShot(data.audioClip, data.volume);
    }
}
