/*
 * Copies an ExplainModel's name, effect, explanation, image and power into the serialized UI
 * fields, converting power with ToString; unlike CardView it shows no cost.
 */
using UnityEngine;
using UnityEngine.UI;

//カードのデータ表示
public class ExplainView : MonoBehaviour
{
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text effectText;
    [SerializeField]
    private Text powerText;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text explainText;


    public void Show(ExplainModel explainModel)
    {
        //Textの書き換え
        nameText.text = explainModel.name;
        effectText.text = explainModel.effect;
        explainText.text = explainModel.explain;
        //spriteの設定
        icon.sprite = explainModel.cardImage;

        powerText.text = explainModel.power.ToString();

    }
}
