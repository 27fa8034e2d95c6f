/*
 * Forwards a menu-scene button click to the menu GUI logic or, to clear scores, to the scoreboard,
 * choosing by the inspector value. The key string holds the scene name for LoadLevel and the theme
 * name for CambiarTema; the other actions ignore it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIMenuButtons : MonoBehaviour {

    public enum MenuButton { none, LoadLevel, ActivatePanel, DesactivatePanel, PlayStore, ActivateInstructions, ActivateSettings, Quit, BorrarPuntuaciones, ActivateTheme, CambiarTema, MuteSound }
    public MenuButton boton;

    public string key;

    public void OnClick()
    {
        // none, ActivatePanel and DesactivatePanel have no case, so a click on such a button does
        // nothing.
        switch (boton)
        {
            case MenuButton.LoadLevel:
                Manager.Instance.guiMenuLogic.LoadLevel(key);
                break;
            case MenuButton.PlayStore:
                Manager.Instance.guiMenuLogic.OpenPlayStore();
                break;
            case MenuButton.ActivateInstructions:
                Manager.Instance.guiMenuLogic.ActivateInstructions();
                break;
            case MenuButton.ActivateSettings:
                Manager.Instance.guiMenuLogic.ActivateSettings();
                break;
            case MenuButton.Quit:
                Manager.Instance.guiMenuLogic.Quit();
                break;
            case MenuButton.BorrarPuntuaciones:
                Manager.Instance.Marcador.BorrarPuntuaciones();
                break;
            case MenuButton.ActivateTheme:
                Manager.Instance.guiMenuLogic.ActivateTheme();
                break;
            case MenuButton.CambiarTema:
                Manager.Instance.guiMenuLogic.CambiarTema(key);
                break;
            case MenuButton.MuteSound:
                Manager.Instance.guiMenuLogic.MuteSound();
                break;
        }
    }
}
