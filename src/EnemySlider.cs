using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shows the opponent's points by mirroring BattleSystem.loseNum whenever SetEnemySlider is called.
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
    public void SetEnemySlider()
    {
        enemySlider = GetComponent<Slider>();

        enemySlider.value = BattleSystem.loseNum;

    }
    //ここまで

}
