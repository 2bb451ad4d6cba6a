/*
 * Starts the looping Title BGM through the shared SoundManager on Start.
 */
using UnityEngine;

public class StartBGM : MonoBehaviour
{
    void Start()
    {
        SoundManager.Instance.PlayBGM(BGMSoundData.BGM.Title);
    }
}
