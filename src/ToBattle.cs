/*
 * Loads "Battle" only if MyDeck.myDeck holds exactly 15 entries; otherwise does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToBattle : MonoBehaviour
{
    public void toGameScene()
    {
        //デッキ枚数判定
        if (MyDeck.myDeck.Count == 15)
        {
            SceneManager.LoadScene("Battle");

        }

    }
}
