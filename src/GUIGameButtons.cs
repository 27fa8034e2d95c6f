/*
 * Routes a game-scene button click to the GUIGameLogic instance registered on the Manager,
 * choosing the action by the button's inspector value.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIGameButtons : MonoBehaviour {

    public enum GameButton { Menu, AbrirTeclado, AceptarPuntuacion, MostrarPuntuacionesInGame, PlayAgain, Pause }

    public GameButton boton;

    public void OnClick()
    {
        // Every GameButton value has its own case, so each click runs exactly one action.
        switch (boton)
        {
            case GameButton.Pause:
                Manager.Instance.guiGamelogic.Pause();
                break;
            case GameButton.Menu:
                Manager.Instance.guiGamelogic.Menu();
                break;
            case GameButton.AbrirTeclado:
                Manager.Instance.guiGamelogic.AbrirTeclado();
                break;
            case GameButton.AceptarPuntuacion:
                Manager.Instance.guiGamelogic.AceptarPuntuacion();
                break;
            case GameButton.MostrarPuntuacionesInGame:
                // MostrarPuntuacionesInGame maps to MostrarMarcadorInGame, which toggles the
                // in-game score panel.
                Manager.Instance.guiGamelogic.MostrarMarcadorInGame();
                break;
            case GameButton.PlayAgain:
                Manager.Instance.guiGamelogic.PlayAgain();
                break;
        }
    }
}
