/*
 * Drag behaviour for cards. Drag start reparents the card under Canvas, lets raycasts pass through
 * it and records the pointer's y, which the deck drop targets compare against a threshold. The
 * card follows the pointer and is destroyed when the drag ends, so drop targets create a fresh
 * copy rather than keep this one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class CardMovement : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public float y;
    public UnityAction OnEndDragAction;

    public void OnBeginDrag(PointerEventData eventData)
    {
        //「Canvas」オブジェクトのTransformコンポーネントを取得する
        Transform parent = GameObject.Find("Canvas").GetComponent<Transform>();
        //親をCanvasに設定
        transform.SetParent(parent, false);
        //ドロップ先のコンポーネントにイベントを伝えないようにする
        GetComponent<CanvasGroup>().blocksRaycasts = false;

        //posision
        y = Input.mousePosition.y;
    }

    public void OnDrag(PointerEventData eventData)
    {
        //ドラッグしている間はマウスの座標にデータを移動させる
        transform.position = eventData.position;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        Destroy(this.gameObject);
    }
}
