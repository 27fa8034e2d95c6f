/*
 * Handles a tap on a drop, by mouse or pointer press. The drop counts as a match only when both
 * its colour and its sprite equal the game logic's current values. A match raises life, any
 * mismatch lowers it, and the drop is then destroyed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DropLogicShapeAndColor : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    void IPointerUpHandler.OnPointerUp(PointerEventData data)
    {
    }

    public void OnMouseDown()
    {
        dropPulsada();
    }
    public void OnPointerDown(PointerEventData data)
    {
        dropPulsada();
    }

    private void dropPulsada()
    {
        if (Manager.Instance.gamelogic.colorActual.Equals(transform.GetComponent<SpriteRenderer>().color)
            && Manager.Instance.gamelogic.formaActual.Equals(transform.GetComponent<SpriteRenderer>().sprite))
        {
            Manager.Instance.gamelogic.SubirVida();
        }
        else
        {
            Manager.Instance.gamelogic.BajarVida();
        }
        Destroy(gameObject);
    }
}
