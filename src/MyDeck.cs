/*
 * Static card lists shared across the game: the built deck, the support cards, the card pool, the
 * battle deck and the two hands. Start fills the first three lists once per run, guarded by
 * firstInstance. Shuffle reorders buttleDeck in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyDeck : MonoBehaviour
{
    //ランダムに生成させたデッキ
    public static List<int> myDeck = new List<int>();
    public static List<int> mySupport = new List<int>();
    //上のリストの構成のもとになる支給デッキ
    public static List<int> myCards = new List<int>();

    //戦うバトルデッキ
    public static List<int> buttleDeck = new List<int>();

    //手札
    public static List<int> handCards = new List<int>();
    public static List<int> supportHand = new List<int>();

    /// <summary>
    /// Static, so instances created after a scene load skip the refill and the lists are not
    /// doubled.
    /// </summary>
    static bool firstInstance = false;

    public static int sumCost = 0;

    private void Start()
    {
        if (!firstInstance)
        {
            firstInstance = true;
            // myDeck gets 15 cards: four 0, two 1, two 2, three 3, three 4 and one 5.
            for (int i = 0; i < 4; i++)
            {
                myDeck.Add(0);
            }
            for (int i = 0; i < 2; i++)
            {
                myDeck.Add(1);
            }
            for (int i = 0; i < 2; i++)
            {
                myDeck.Add(2);
            }
            for (int i = 0; i < 3; i++)
            {
                myDeck.Add(3);
            }
            for (int i = 0; i < 3; i++)
            {
                myDeck.Add(4);
            }

            for (int i = 0; i < 1; i++)
            {
                myDeck.Add(5);
            }
            // myCards gets 21 cards: two 0, three 1, two 2, ten 3, three 4 and one 5.
            for (int i = 0; i < 2; i++)
            {
                myCards.Add(0);
            }
            for (int i = 0; i < 3; i++)
            {
                myCards.Add(1);
            }
            for (int i = 0; i < 2; i++)
            {
                myCards.Add(2);
            }
            for (int i = 0; i < 10; i++)
            {
                myCards.Add(3);
            }
            for (int i = 0; i < 3; i++)
            {
                myCards.Add(4);
            }

            for (int i = 0; i < 1; i++)
            {
                myCards.Add(5);
            }

            // mySupport gets five cards: two 1001, two 1002 and one 1003.
            for (int i = 0; i < 2; i++)
            {
                mySupport.Add(1001);
            }
            for (int i = 0; i < 2; i++)
            {
                mySupport.Add(1002);
            }
            for (int i = 0; i < 1; i++)
            {
                mySupport.Add(1003);
            }
        }
        
        Debug.Log("MyDeck.myDeck.Count : " + MyDeck.myDeck.Count.ToString());
        Debug.Log("リストの内容: " + string.Join(", ", myDeck));
        Debug.Log("MyDeck.myCards.Count : " + MyDeck.myCards.Count.ToString());
        Debug.Log("リストの内容: " + string.Join(", ", myCards));
    }

    /// <summary>
    /// Fisher–Yates: each slot i swaps with a random slot from i to the end (the int max of Range
    /// is exclusive), so every order is equally likely.
    /// </summary>
    public static void Shuffle()
    {
        for (int i = 0; i < MyDeck.buttleDeck.Count; i++)
        {
            int r = MyDeck.buttleDeck[i];
            int swapIndex = Random.Range(i, MyDeck.buttleDeck.Count);
            MyDeck.buttleDeck[i] = MyDeck.buttleDeck[swapIndex];
            MyDeck.buttleDeck[swapIndex] = r;
        }
    }
}
