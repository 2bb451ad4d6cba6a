/*
 * Same drop handling as EscapeError, except the copy of the dropped card is created under the
 * SupportHand transform.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EscapeSupport : MonoBehaviour, IDropHandler
{
    [SerializeField]
    private Transform SupportHand;
    public void OnDrop(PointerEventData eventData)
    {
        CardController card = eventData.pointerDrag.GetComponent<CardController>();
        if (card.movement != null)
        {
            Debug.Log("Card is dropped");
            GameManager.instance.CreateCard(card.model.cardId, SupportHand);
        }
    }
}
