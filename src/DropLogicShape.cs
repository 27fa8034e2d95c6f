/*
 * Handles a tap on a drop, by mouse or pointer press. It compares the drop's sprite with the game
 * logic's current shape, raises life on a match and lowers it otherwise, then destroys the drop.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DropLogicShape : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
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
        if (Manager.Instance.gamelogic.formaActual.Equals(transform.GetComponent<SpriteRenderer>().sprite))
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
