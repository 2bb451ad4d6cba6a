/*
 * Runtime copy of one card's data, filled from the CardEntity asset matching the id.
 */
using UnityEngine;

[System.Serializable]

//カードのデータ
public class CardModel
{
    public int cardId;
    public int cost;
    public string name;
    public string effect;
    public string explain;
    public int power;
    public Sprite cardImage;
    public bool move;
    public bool man;
    public bool smartphone;

    /// <summary>
    /// Id 3 loads "CardEntityList/Card3"; if no such asset exists Resources.Load returns null and
    /// the following field reads throw.
    /// </summary>
    public CardModel(int cardID)
    {
        //CardEntityの取得
        CardEntity cardEntity = Resources.Load<CardEntity>("CardEntityList/Card" + cardID);

        //carModelの作成
        cardId = cardEntity.cardId;
        cost = cardEntity.cost;
        name = cardEntity.name;
        effect = cardEntity.effect;
        explain = cardEntity.explain;
        power = cardEntity.power;
        cardImage = cardEntity.icon;
        man = cardEntity.man;
        smartphone = cardEntity.smartphone;
    }
}
