/*
 * Runtime copy of a card's explanation data; move, man and smartphone are not filled by the
 * constructor.
 */
using UnityEngine;

[System.Serializable]

//カードのデータ
public class ExplainModel
{
    public int cardId;
    public string name;
    public string effect;
    public string explain;
    public int power;
    public Sprite cardImage;
    public bool move;
    public bool man;
    public bool smartphone;

    /// <summary>
    /// Loads "ExplainEntityList/Explain" plus the id, e.g. Explain2 for id 2; a missing asset gives
    /// null and the field reads throw.
    /// </summary>
    public ExplainModel(int cardID)
    {
        //ExplainEntityの取得
        ExplainEntity explainEntity = Resources.Load<ExplainEntity>("ExplainEntityList/Explain" + cardID);

        //ExplainModelの作成
        cardId = explainEntity.cardId;
        name = explainEntity.name;
        effect = explainEntity.effect;
        explain = explainEntity.explain;
        power = explainEntity.power;
        cardImage = explainEntity.icon;
    }
}
