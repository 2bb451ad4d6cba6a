/*
 * Shows the local player's points: Start sets the slider to zero, and SetMySlider copies
 * BattleSystem.winNum into it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MySlider : MonoBehaviour
{
    private Slider mySlider;
    //この下は試運転用スライダー
    public void Start()
    {
        //Sliderを取得してくる
        mySlider = GetComponent<Slider>();
        mySlider.value = 0f;

    }
    public void SetMySlider()
    {
        mySlider = GetComponent<Slider>();

        mySlider.value = BattleSystem.winNum;

    }
    //ここまで



}
