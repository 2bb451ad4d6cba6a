using UnityEngine;

//カードのデータ
[CreateAssetMenu(fileName = "ExplainEntity", menuName = "Create ExplainEntity")]
public class ExplainEntity : ScriptableObject
{
    //カードID
    public int cardId;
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
}
