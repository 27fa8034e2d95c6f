/*
 * Holds one object that survives scene loads and acts as a shared hub. Scene scripts register
 * themselves in its public fields, settings are cached in dificultad, tema and mute, and SCENE_ON
 * records the active scene for GameLogic to compare against. After a short delay in Start it loads
 * the menu scene and sets SCENE_ON to match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Kept across scene loads.
/// </summary>
public class Manager : MySingleton<Manager>
{



    /// <summary>
    /// Scene names passed to Application.LoadLevel and compared with SCENE_ON.
    /// </summary>
    public const string SCENE_LOADING = "0Start";
    public const string SCENE_MENU = "1Menu";
    public const string SCENE_GAME1 = "2Game";
    public const string SCENE_GAME2 = "3Game";
    public const string SCENE_GAME3 = "4Game";


    [HideInInspector]
    public GUIMenuLogic guiMenuLogic = null;

    [HideInInspector]
    public GameLogic gamelogic = null;

    [HideInInspector]
    public GUIGameLogic guiGamelogic = null;

    [HideInInspector]
    public SettingsManager settingsManager = null;

    [HideInInspector]
    public IdiomaScript idiomaScript = null;

    [HideInInspector]
    public Marcador Marcador = null;

    [HideInInspector]
    public ManagerPubli managerPubli = null;


    [HideInInspector]
    public string dificultad;
    [HideInInspector]
    public string tema;

    [HideInInspector]
    public int mute;

    public TappxManagerUnity tapManager;

    public string SCENE_ON = SCENE_LOADING;

    #region Unity methodsProtected
    protected Manager()
    {

    }
    #endregion

    #region Unity methods
    private void Awake()
    {
        // Keeps the Manager and the references it holds alive when scenes change.
        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        Invoke("GoToGame", 0.3f);
    }
    #endregion Unity methods

    /// <summary>
    /// Shows the current interstitial ad and then starts loading the next one so it is ready for
    /// the following call.
    /// </summary>
    public void MostrarIntTappx()
    {
        
        tapManager.interstitialShow();
        tapManager.loadInterstitial();

    }

    #region Methods
    /// <summary>
    /// SCENE_ON is set before the load so scripts in the new scene see the right value.
    /// </summary>
    private void GoToGame()
    {
        SCENE_ON = SCENE_MENU;
        Application.LoadLevel(SCENE_MENU);
    }
    #endregion Methods
}
