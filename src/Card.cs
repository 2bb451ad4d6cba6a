/*
 * Makes a UI object draggable: it follows the pointer, lets raycasts pass through it while
 * dragging so the target underneath can receive the drop, and invokes OnEndDragAction, if set,
 * when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

//カードの操作を管理する
public class Card : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    CanvasGroup canvasGroup;
    public UnityAction OnEndDragAction;

    private void Awake()
    {
        //CanvasGroupを参照する
        canvasGroup = GetComponent<CanvasGroup>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        //ドロップ先のコンポーネントにイベントを伝えないようにする
        canvasGroup.blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        //ドラッグしている間はマウスの座標にデータを移動させる
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        canvasGroup.blocksRaycasts = true;
        OnEndDragAction?.Invoke();
    }
}
