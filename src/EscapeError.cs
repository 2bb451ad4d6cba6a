/*
 * Drop target that recreates a dropped card under the Hand transform, for dropped cards whose
 * movement is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EscapeError : MonoBehaviour, IDropHandler
{
    [SerializeField]
    private Transform Hand;
    public void OnDrop(PointerEventData eventData)
    {
        CardController card = eventData.pointerDrag.GetComponent<CardController>();
        if (card.movement != null)
        {
            Debug.Log("Card is dropped");
            GameManager.instance.CreateCard(card.model.cardId, Hand);
        }
    }
}
