/*
 * Keeps one instance that persists across scenes. Its per-frame check stops the game in an endless
 * loop when running inside the editor or when either flag is set.
 */
using UnityEngine;


/// <summary>
/// チート対策
/// </summary>
public class ProtectCheat : MonoBehaviour
{
    //フラグ
    public bool isCheat = false;
    public bool isCheat2 = false;

    public static ProtectCheat instance;


    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    public void Protect()
    {
        if (Application.isEditor)
        {
            Debug.Log("チートを検出しました");
            while (true) { }   //ただひたすら無駄にリソースを振り続けるだけの処理。
        }
    }

    private void Update()
    {
        Protect();
        // Each flag sets the other, so once either is set, both stay set.
        if (isCheat)
        {
            isCheat2 = true;
        }
        if (isCheat2)
        {
            isCheat = true;
        }
        if (isCheat || isCheat2)
        {
            while (true) { }
        }
    }
}
