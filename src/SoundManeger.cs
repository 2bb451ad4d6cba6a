using System;
using UnityEngine;

[System.Serializable]
public class BGMSoundData
{
    /// <summary>
    /// Unity stores enum fields as numbers, so reordering or inserting values changes entries
    /// already set in the inspector.
    /// </summary>
    public enum BGM
    {
        Title,  //タイトル
        Dungeon,    //ダンジョン
        Hoge,
    }

    public BGM bgm;
    public AudioClip audioClip;
    /// <summary>
    /// The inspector limits volume to 0–1.
    /// </summary>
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
