/*
 * Asset type holding one card's fixed data, created from the editor menu and read by CardModel
 * through Resources.
 */
using UnityEngine;

//カードのデータ
[CreateAssetMenu(fileName = "CardEntity", menuName = "Create CardEntity")]
public class CardEntity : ScriptableObject
{
    //カードID
    public int cardId;
    //発動に必要なコスト
    public int cost;
    //名前
    public string name;
    //説明
    public string effect;
    //戦力
    public int power;
    //Sprite
    public Sprite icon;
    //説明文
    public string explain;
    public bool man;
    public bool smartphone;
}
