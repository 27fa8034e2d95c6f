/*
 * Runs the main menu. It opens and closes the instructions, settings and themes panels by toggling
 * bools on the canvas animator, and stores theme and mute choices through the settings manager. A
 * level load waits for the click sound's length, with the chosen scene kept in a field until
 * Cargar1 runs. The Escape or Menu key steps back one panel level.
 */
using UnityEngine;

public class GUIMenuLogic : MonoBehaviour {
    public Canvas Canvas;
    public AudioSource sound;
    public AudioSource soundButton;
    public Animator animatorCanvas;
    private string scene;

    void Awake()
    {
        // Registered in Awake, so the reference is set before any Start runs in the scene.
        Manager.Instance.guiMenuLogic = this;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
        {
            // Back closes Themes first while it is open over Settings, then Settings; with
            // Settings closed, it closes Instructions.
            if (animatorCanvas.GetBool("Settings"))
            {
                if (animatorCanvas.GetBool("Themes"))
                {
                    animatorCanvas.SetBool("Themes", false);
                }
                else
                {
                    animatorCanvas.SetBool("Settings", false);
                }
            }
            else if (animatorCanvas.GetBool("Instructions"))
            {
                animatorCanvas.SetBool("Instructions", false);
            }
        }
    }

    public void LoadLevel(string escena)
    {
        
        PlaySoundButton();
        // The scene goes into a field because Invoke cannot pass arguments to Cargar1.
        scene = escena;
        Invoke("Cargar1", soundButton.clip.length);
    }
    public void Cargar1()
    {
        // GUIGameLogic reads SCENE_ON to pick the scoreboard and to replay the level.
        Manager.Instance.SCENE_ON = scene;
        Application.LoadLevel(scene);
    }

    public void OpenPlayStore()
    {
        string PlayStorePublishName = "Sample+Games";
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + PlayStorePublishName);
        PlaySoundButton();
    }

    public void ActivateInstructions()
    {
        // Update reads animatorCanvas while these toggles use the Canvas's Animator; Back only
        // closes these panels if both refer to the same animator.
        if (!Canvas.GetComponent<Animator>().GetBool("Instructions"))
        {
            Canvas.GetComponent<Animator>().SetBool("Instructions", true);
        }
        else
        {
            Canvas.GetComponent<Animator>().SetBool("Instructions", false);
        }
        PlaySoundButton();
    }

    public void ActivateSettings()
    {
        if (!Canvas.GetComponent<Animator>().GetBool("Settings"))
        {
            Canvas.GetComponent<Animator>().SetBool("Settings", true);
        }
        else
        {
            Canvas.GetComponent<Animator>().SetBool("Settings", false);
        }
        PlaySoundButton();

    }

    public void ActivateTheme()
    {
        if (!Canvas.GetComponent<Animator>().GetBool("Themes"))
        {
            Canvas.GetComponent<Animator>().SetBool("Themes", true);
        }
        else
        {
            Canvas.GetComponent<Animator>().SetBool("Themes", false);
        }
        PlaySoundButton();
    }

    public void CambiarTema(string key)
    {
        Manager.Instance.settingsManager.SetPlayerPrefString("tema",key);
        Manager.Instance.tema = key;
        PlaySoundButton();
    }

    public void MuteSound()
    {
        // mute is 1 for muted; any other value counts as unmuted and switches to muted.
        if(Manager.Instance.mute.Equals(1))
        {
            Manager.Instance.mute = 0;
            Manager.Instance.settingsManager.SetPlayerPrefInt("mute",0);
            sound.mute = false;
            soundButton.mute = false;
        }
        else
        {
            Manager.Instance.mute = 1;
            Manager.Instance.settingsManager.SetPlayerPrefInt("mute", 1);
            sound.mute = true;
            soundButton.mute = true;
        }
        // Played after the mute change, so turning mute on gives no audible click and turning it
        // off does.
        PlaySoundButton();
    }

    public void PlaySoundButton()
    {
        soundButton.Play();
    }

    public void Quit()
    {
        Application.Quit();
        PlaySoundButton();
    }
}
