/*
 * Drives the end-of-game and pause UI. The player types a three-letter name on the on-screen
 * keyboard, and the score is saved to the scoreboard chosen for the current game scene. The
 * in-game score list builds its Text rows the first time it opens and afterwards only toggles its
 * panel. Scene changes wait for the button sound through Invoke, and pause sets Time.timeScale to
 * 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIGameLogic : MonoBehaviour {

    public Text NamePlayerGO;
    public GameObject Teclado;
    public Text ScorePlayerGO;
    public GameObject marcadorInGame;
    public GameObject BotonAceptarPuntuacion;
    public Text prefabPuntuacion;
    public GameObject marcadorInstanciar;
    public Scrollbar scrollMarcadorInGame;
    public Button highscoresButton;
    public Button playAgainButton;
    public Button quitButton;
    public AudioSource soundButton;
    public GameObject panelPause;

    private bool marcadorInGameShowed;

    void Start () {
        // Registering here lets GUIGameButtons and GUITeclado reach this instance through
        // Manager.Instance.guiGamelogic.
        Manager.Instance.guiGamelogic = this;
        NamePlayerGO.text = "AAA";
        ScorePlayerGO.text = "000";
    }

    public void AbrirTeclado()
    {
        // Clearing the name lets GUITeclado append up to three characters from scratch.
        NamePlayerGO.text = "";
        Teclado.SetActive(true);
        PlayButtonAudio();
    }

    public void AceptarPuntuacion()
    {
        // Only a full three-character name is accepted; with any other length just the click sound
        // plays and the keyboard stays open.
        if (NamePlayerGO.text.Length == 3)
        {
            // Each game scene selects its own scoreboard, 2, 3 or 4; any other scene leaves the
            // current selection unchanged.
            switch (Manager.Instance.SCENE_ON)
            {
                case Manager.SCENE_GAME1:
                    Manager.Instance.Marcador.MarcadorAUsar(2);
                    break;
                case Manager.SCENE_GAME2:
                    Manager.Instance.Marcador.MarcadorAUsar(3);
                    break;
                case Manager.SCENE_GAME3:
                    Manager.Instance.Marcador.MarcadorAUsar(4);
                    break;
            }

            Manager.Instance.settingsManager.SetPlayerPrefString("namePlayer", NamePlayerGO.text);

            // The board is selected first, then loaded, then saved to, so both calls act on the
            // board just chosen.
            Manager.Instance.Marcador.CargarPuntuaciones();
            Manager.Instance.Marcador.GuardarPuntuacion();

            Teclado.SetActive(false);
            BotonAceptarPuntuacion.SetActive(false);
            NamePlayerGO.GetComponent<Button>().interactable = false;

            highscoresButton.gameObject.SetActive(true);
            playAgainButton.gameObject.SetActive(true);
            quitButton.gameObject.SetActive(true);
        }
        PlayButtonAudio();
    }

    public void MostrarMarcadorInGame()
    {
        if (marcadorInGame.activeSelf)
        {
            marcadorInGame.SetActive(false);
        }
        else
        {
            marcadorInGame.SetActive(true);
            scrollMarcadorInGame.value = 1;
        }

        // Rows are created only on the first call, numbered by list order, so three entries read
        // 1º, 2º, 3º; later calls reuse them.
        if (!marcadorInGameShowed)
        {
            marcadorInGameShowed = true;
            int pos = 1;
            foreach (Marcador.ScoreEntry entry in Manager.Instance.Marcador.highScores)
            {
                Text newText = Instantiate(prefabPuntuacion);
                newText.transform.SetParent(marcadorInstanciar.transform);
                newText.text = pos + "º : " + entry.name + " - " + entry.score;
                pos++;
            }
            scrollMarcadorInGame.value = 1;
        }
        PlayButtonAudio();
    }

    public void Menu()
    {
        Time.timeScale = 1;
        PlayButtonAudio();
        // timeScale is reset first because Invoke runs on scaled time and would never fire while
        // paused; the delay lets the click sound finish.
        Invoke("Cargar1", soundButton.clip.length);
        Manager.Instance.MostrarIntTappx();
    }

    public void PlayAgain()
    {
        PlayButtonAudio();
        Invoke("CargarAgain", soundButton.clip.length);
    }

    public void Cargar1()
    {
        // Recording the menu keeps SCENE_ON in step with the loaded scene.
        Manager.Instance.SCENE_ON = Manager.SCENE_MENU;
        Application.LoadLevel(Manager.SCENE_MENU);
    }
    public void CargarAgain()
    {
        // SCENE_ON still names the game just played, so that scene is reloaded.
        Application.LoadLevel(Manager.Instance.SCENE_ON);
    }

    public void PlayButtonAudio()
    {
        soundButton.Play();
    }

    public void Pause()
    {
        // A timeScale of 0 counts as paused, so the same button both pauses and resumes.
        if(Time.timeScale == 0)
        {
            panelPause.SetActive(false);
            Time.timeScale = 1;
        }
        else
        {
            panelPause.SetActive(true);
            Time.timeScale = 0;
        }
    }
}
