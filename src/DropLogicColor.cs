/*
 * Handles a tap on a drop, by mouse or pointer press. It compares the drop's sprite colour with
 * the game logic's current colour, raises life on a match and lowers it otherwise, then destroys
 * the drop.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DropLogicColor : MonoBehaviour , IPointerDownHandler, IPointerUpHandler
{

    /// <summary>
    /// Release does nothing; the check runs on press only.
    /// </summary>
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
        if (Manager.Instance.gamelogic.colorActual.Equals(transform.GetComponent<SpriteRenderer>().color))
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
