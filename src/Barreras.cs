/*
 * Trigger barrier that acts by its inspector type. A destructor destroys whatever enters it. A
 * quemador greys out the entering sprite and burns a life on every second contact.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Barreras : MonoBehaviour {
    public enum tipoBarrera { destructor, quemador }
    public tipoBarrera tipo;
    private int escudo;
    private int escudoActual;

    private void Start()
    {
        escudo = 1;
        escudoActual = escudo;
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (tipo.Equals(tipoBarrera.destructor))
        {
            Destroy(col.gameObject);
        }
        if (tipo.Equals(tipoBarrera.quemador))
        {
            escudoActual--;
            col.gameObject.GetComponent<SpriteRenderer>().color = new Color32(69, 69, 69, 186);
            // With escudo at 1, the count goes 1, 0, -1, so every second hit calls QuemarVida and
            // resets the count to 1.
            if (escudoActual < 0)
            {
                Manager.Instance.gamelogic.QuemarVida();
                escudoActual = escudo;
            }

        }
    }
}
