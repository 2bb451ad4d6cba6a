/*
 * Shows the battle deck's remaining card count, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Deck : MonoBehaviour
{
    [SerializeField]
    Text countText;

    void Update()
    {
        countText.text = MyDeck.buttleDeck.Count.ToString();
    }
}
