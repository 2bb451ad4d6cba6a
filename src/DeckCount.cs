/*
 * Shows how many cards MyDeck.myDeck holds whenever ShowCardCount is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckCount : MonoBehaviour
{
    //デッキの残枚数を表示するテキスト
    [SerializeField] Text deckText = null;

    public void ShowCardCount()
    {
        //myDeckが持つゲームオブジェクトの数（個数）
        deckText.text = MyDeck.myDeck.Count.ToString();

    }
}
