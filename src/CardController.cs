/*
 * Ties a card's model, view and movement together: Init loads the model for an id and shows it.
 */
using UnityEngine;

//カードを操作する
public class CardController : MonoBehaviour
{
    //操作
    public CardView view;
    public CardModel model;
    public CardMovement movement;
    public bool move;

    private void Awake()
    {
        //カードビューの取得
        view = GetComponent<CardView>();
        //カードムーブメントの取得
        movement = GetComponent<CardMovement>();

        // cardの移動を可能に
        move = true;
    }

    private void Update()
    {
        if (move)
        {
            
        }
        else if (!move)
        {
            // cardの移動を不可能に
            movement = null;
            move = true;
        }
    }

    public void Init(int cardID)
    {
        //指定したカードのデータを作成
        model = new CardModel(cardID);
        //表示
        view.Show(model);
    }

    
}
