using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shows the opponent's points by mirroring BattleSystem.loseNum whenever SetMySlider is called.
/// </summary>
public class EnemySlider : MonoBehaviour
{
    private Slider enemySlider;
    //この下は試運転用スライダー
    public void Start()
    {
        //Sliderを取得してくる
        enemySlider = GetComponent<Slider>();
        enemySlider.value = 0f;

    }
    public void SetMySlider()
    {
        enemySlider = GetComponent<Slider>();

        enemySlider.value = (float)BattleSystem.loseNum;

    }
    //ここまで

}
