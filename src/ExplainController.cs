/*
 * Loads an ExplainModel for an id and hands it to the ExplainView on the same object.
 */
using UnityEngine;

//カードを操作する
public class ExplainController : MonoBehaviour
{
    //操作
    public ExplainView view;
    public ExplainModel model;

    private void Awake()
    {
        //カードビューの取得
        view = GetComponent<ExplainView>();
    }

    public void Init(int cardID)
    {
        //指定したカードのデータを作成
        model = new ExplainModel(cardID);
        //表示
        view.Show(model);
    }
}
