/*
 * Writes a CardModel's name, cost, effect, explanation, image and power into the serialized UI
 * fields, replacing what was shown before, with the numbers converted by ToString.
 */
using UnityEngine;
using UnityEngine.UI;

//カードのデータ表示
public class CardView : MonoBehaviour
{
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text costText;
    [SerializeField]
    private Text effectText;
    [SerializeField]
    private Text powerText;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text explainText;


    public void Show(CardModel cardModel)
    {
        //Textの書き換え
        nameText.text = cardModel.name;
        costText.text = cardModel.cost.ToString();
        effectText.text = cardModel.effect;
        explainText.text = cardModel.explain;
        //spriteの設定
        icon.sprite = cardModel.cardImage;
        powerText.text = cardModel.power.ToString();
    }
}
