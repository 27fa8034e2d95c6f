/*
 * Keyboard key that appends its child label's text to the player name shown in the game GUI, while
 * the name is under three characters.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUITeclado : MonoBehaviour {

    string namePlayer;

    public void OnClick()
    {
        namePlayer = Manager.Instance.guiGamelogic.NamePlayerGO.text;
        if (namePlayer.Length < 3)
        {
            Manager.Instance.guiGamelogic.NamePlayerGO.text = namePlayer + GetComponentInChildren<Text>().text;
        }
    }
}
