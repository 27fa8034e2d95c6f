/*
 * Runs one round of a falling-drop game: it spawns coloured or shaped drops around a moving
 * emitter, changes a target panel on random timers, and tracks lives, score and a seconds clock.
 * The active scene picks the mode: SCENE_GAME3 changes the panel's colour and shape, SCENE_GAME2
 * only its shape, and any other scene only its colour. All timing runs through Invoke and
 * InvokeRepeating calls started in Start. Other objects call SubirVida, BajarVida and QuemarVida,
 * which redraw the BarraVida segments and call GameOver once lives drop below 1. GameOver cancels
 * every scheduled call and fills the game-over GUI.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

public class GameLogic : MonoBehaviour {

    //CAmbiar Color
    public GameObject PanelColor;
    public Color colorActual;
    private Color colorNew;
    /// <summary>
    /// Random delay, drawn from tiempoMin to tiempoMax, until the next panel change; every panel
    /// mode uses it.
    /// </summary>
    private float tiempoDeColor;
    //CambiarForma
    public Sprite[] dropsSprites;
    public Sprite formaActual;
    private Sprite formaNueva;
    //Sistema de particulas
    public Transform sistema;
    public Color[] colors;
    public Color[] colors2;
    public Color[] colors3;
    public GameObject[] objs2;
    public GameObject[] objs3;
    public GameObject[] objs4;
    public GameObject[] BarraVida;
    public float tiempoMin;
    public float tiempoMax;
    /// <summary>
    /// Half-width of the spawn band; it stays 0 until the first Reloj tick, so drops made in the
    /// first second spawn on the emitter's axis.
    /// </summary>
    private float traslacionMax;
    public float velocidad;
    public Camera MainCamera;
    public Transform VIzquierda;
    public Transform VDerecha;
    private Vector3 posicion;
    private float traslacion;
    /// <summary>
    /// Index of the highest lit BarraVida segment; it starts at 39 to match the 40 lives.
    /// </summary>
    private int indexVida;
    //Crono
    public Text TimeText;
    //temas
    private Color Blanco;
    public GameObject panelGO;
    /// <summary>
    /// Stays true through Start and blocks ReducirTamaño until Start has scheduled everything.
    /// </summary>
    private bool cambiarColor = true;
    private int tiempo;
    private int puntuacion;
    /// <summary>
    /// Set by GameOver; once true, every life-changing call is ignored.
    /// </summary>
    private bool juegoParado;
    private GameObject drop;
    /// <summary>
    /// Selects the axis of the spawn offset: 1 for x, 2 for y.
    /// </summary>
    public int ejeMov = 1;
    public GameObject panelPause;
    public GameObject botonPause;

    private bool crece;
    private int jVida;
    /// <summary>
    /// Lives are capped at 40, the same as the number of bar segments.
    /// </summary>
    private int vidas = 40;
    /// <summary>
    /// Scale change per ReducirTamaño tick; at one tick every 0.03 s it moves about 13 units per
    /// second.
    /// </summary>
    private float tamCrecer = .4f;

    //Highscores
    public Text puntuacionText;

    void Awake()
    {
        // Registers with the persistent Manager so other scripts can call the life methods.
        Manager.Instance.gamelogic = this;

        indexVida = vidas - 1;
        tiempo = 0;
        velocidad = 30;
        
    }

    // Use this for initialization
    void Start()
    {

        if (Manager.Instance.SCENE_ON.Equals(Manager.SCENE_GAME3))
        {
            // The 0.1 s delays let the first panel change run after Start finishes.
            Invoke("CambiarColorYForma", .1f);    
        }
        else if (Manager.Instance.SCENE_ON.Equals(Manager.SCENE_GAME2))
        {
            Invoke("CambiarForma", .1f);
            //temas

            if (Manager.Instance.tema.Equals("tema2"))
            {
                // Shape-only mode keeps one fixed panel colour, entry 1 of the theme palette,
                // because only the shape changes.
                colorNew = colors2[1];
            }
            else if (Manager.Instance.tema.Equals("tema3"))
            {
                colorNew = colors3[1];
            }
            else
            {
                colorNew = colors[1];
            }
            PanelColor.GetComponent<SpriteRenderer>().color = colorNew;

        }

        else
        {
            Invoke("CambiarColor", .1f);
        }

        // The pulse runs every 0.03 s, the score label refreshes every 0.35 s, and the clock and
        // the speed ramp each run once per second.
        InvokeRepeating("ReducirTamaño", .1f, .03f);
        InvokeRepeating("ActualizarPuntuacion", .1f, .35f);
        InvokeRepeating("Reloj", 1, 1);
        // The emitter moves upward at a constant velocity, which CambiarVelocidad raises over
        // time.
        sistema.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidad);
        Invoke("Create", Random.Range(.1f,.2f));
        InvokeRepeating("CambiarVelocidad", 1, 1);
        
        cambiarColor = false;
    }

    /// <summary>
    /// Adds one to the seconds counter and recomputes the spawn band from the camera's field of
    /// view. For example, a field of view of 60 and an aspect of 0.5625 give (60 - 17) * 0.5625 =
    /// 24.1875.
    /// </summary>
    void Reloj()
    {
        tiempo++;
        TimeText.text = tiempo.ToString("00") + " sec";

        traslacionMax = (MainCamera.fieldOfView - 17) * MainCamera.aspect;

    }

    /// <summary>
    /// Raises the speed by a share that gets smaller at each tier: 2% below 70, 1% below 110, 0.5%
    /// below 150 and 0.25% below 190. At 190 or more it stops. For example, 30 becomes 30 + 30/50 =
    /// 30.6.
    /// </summary>
    private void CambiarVelocidad()
    {
        if (velocidad < 70)
        {
            velocidad += velocidad / 50;
            sistema.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidad);
        }
        else if (velocidad < 110)
        {
            velocidad += velocidad / 100;
            sistema.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidad);
        }
        else if (velocidad < 150)
        {
            velocidad += velocidad / 200;
            sistema.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidad);
        }
        else if (velocidad < 190)
        {
            velocidad += velocidad / 400;
            sistema.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocidad);
        }

    }

    /// <summary>
    /// Spawns one drop at a random offset from the emitter and then schedules its own next call.
    /// The spawn gap gets shorter as the level goes on, so only this self-scheduling keeps drops
    /// coming.
    /// </summary>
    private void Create()
    {

        //Generar posición
        traslacion = Random.Range(-traslacionMax, traslacionMax);
        switch (ejeMov)
        {
            case 1:
                // For any ejeMov other than 1 or 2, posicion keeps its last value.
                posicion = sistema.position + new Vector3(traslacion, 0, 0);
                break;
            case 2:
                posicion = sistema.position + new Vector3(0, traslacion, 0);
                break;
        }


        if (Manager.Instance.SCENE_ON.Equals(Manager.SCENE_GAME3))
        {

            drop = Instantiate(objs4[Random.Range(0,objs4.Length)], posicion, Quaternion.identity);
            // The int Random.Range excludes its upper bound, so Length - 2 leaves out the last two
            // sprites. CambiarColorYForma draws panel targets from the same reduced range.
            drop.GetComponent<SpriteRenderer>().sprite = dropsSprites[Random.Range(0, dropsSprites.Length - 2)];
            //temas

            if (Manager.Instance.tema.Equals("tema2"))
            {
                drop.GetComponent<SpriteRenderer>().color = colors2[Random.Range(0, colors2.Length - 2)];
            }
            else if (Manager.Instance.tema.Equals("tema3"))
            {
                drop.GetComponent<SpriteRenderer>().color = colors3[Random.Range(0, colors3.Length - 2)];
            }
            else
            {
                drop.GetComponent<SpriteRenderer>().color = colors[Random.Range(0, colors.Length - 2)];
            }
            
        }
        else if (Manager.Instance.SCENE_ON.Equals(Manager.SCENE_GAME2))
        {
            
            drop = Instantiate(objs3[Random.Range(0,objs3.Length)], posicion, Quaternion.identity);
            // Shape mode draws from every sprite but colours each drop with palette entry 0, which
            // is different from the panel's entry 1.
            drop.GetComponent<SpriteRenderer>().sprite = dropsSprites[Random.Range(0, dropsSprites.Length)];
            if (Manager.Instance.tema.Equals("tema2"))
            {
                drop.GetComponent<SpriteRenderer>().color = colors2[0];
            }
            else if (Manager.Instance.tema.Equals("tema3"))
            {
                drop.GetComponent<SpriteRenderer>().color = colors3[0];
            }
            else
            {
                drop.GetComponent<SpriteRenderer>().color = colors[0];
            }

        }
        else
        {


            drop = Instantiate(objs2[0], posicion, Quaternion.identity);
            if (Manager.Instance.tema.Equals("tema2"))
            {
                drop.GetComponent<SpriteRenderer>().color = colors2[Random.Range(0, colors2.Length)];
            }
            else if (Manager.Instance.tema.Equals("tema3"))
            {
                drop.GetComponent<SpriteRenderer>().color = colors3[Random.Range(0, colors3.Length)];
            }
            else
            {
                drop.GetComponent<SpriteRenderer>().color = colors[Random.Range(0, colors.Length)];
            }
        }

        // The spawn gap shrinks with level time: up to 0.9 s before 5 s, 0.7 s after 5 s, 0.35 s
        // after 15 s and 0.2 s after 30 s.
        if (Time.timeSinceLevelLoad > 30)
        {
            Invoke("Create", Random.Range(.1f, .2f));
        }
        else if (Time.timeSinceLevelLoad > 15)
        {
            Invoke("Create", Random.Range(.1f, .35f));

        }
        else if (Time.timeSinceLevelLoad > 5)
        {
            Invoke("Create", Random.Range(.1f, .7f));

        }
        else
        {
            Invoke("Create", Random.Range(.1f, .9f));

        }
    }


    /// <summary>
    /// Resets the panel scale and then picks a theme colour that differs from the current one. The
    /// palette needs at least two different colours, or the do-while never ends. The method then
    /// reschedules itself after a random delay.
    /// </summary>
    private void CambiarColor()
    {
        PanelColor.transform.localScale = new Vector3(40, 40, 0);

        do
        {
            if (Manager.Instance.tema.Equals("tema2"))
            {
                colorNew = colors2[Random.Range(0, colors2.Length)];
            }
            else if (Manager.Instance.tema.Equals("tema3"))
            {
                colorNew = colors3[Random.Range(0, colors3.Length)];
            }
            else
            {
                colorNew = colors[Random.Range(0, colors.Length)];
            }           
        } while (colorActual.Equals(colorNew));

        PanelColor.GetComponent<SpriteRenderer>().color = colorNew;
        colorActual = colorNew;

        tiempoDeColor = Random.Range(tiempoMin, tiempoMax);

        Invoke("CambiarColor", tiempoDeColor);
    }

    /// <summary>
    /// Works like CambiarColor but for the panel sprite; dropsSprites needs at least two different
    /// entries.
    /// </summary>
    private void CambiarForma()
    {
        
            PanelColor.transform.localScale = new Vector3(40, 40, 0);
            do
            {
                formaNueva = dropsSprites[Random.Range(0, dropsSprites.Length)];
            } while (formaActual == formaNueva);

            PanelColor.GetComponent<SpriteRenderer>().sprite = formaNueva;
            formaActual = formaNueva;

            tiempoDeColor = Random.Range(tiempoMin, tiempoMax);

            Invoke("CambiarForma", tiempoDeColor);
        
    }

    /// <summary>
    /// Changes both the panel's colour and its sprite, each drawn from its array without the last
    /// two entries and each different from the current value. The reduced arrays therefore still
    /// need two different entries.
    /// </summary>
    private void CambiarColorYForma()
    {
        PanelColor.transform.localScale = new Vector3(40, 40, 0);

        do
        {
            if (Manager.Instance.tema.Equals("tema2"))
            {
                colorNew = colors2[Random.Range(0, colors2.Length - 2)];
            }
            else if (Manager.Instance.tema.Equals("tema3"))
            {
                colorNew = colors3[Random.Range(0, colors3.Length - 2)];
            }
            else
            {
                colorNew = colors[Random.Range(0, colors.Length - 2)];
            }
        } while (colorActual.Equals(colorNew));

        PanelColor.GetComponent<SpriteRenderer>().color = colorNew;
        colorActual = colorNew;


        do
        {
            formaNueva = dropsSprites[Random.Range(0, dropsSprites.Length - 2)];
        } while (formaActual == formaNueva);

        PanelColor.GetComponent<SpriteRenderer>().sprite = formaNueva;
        formaActual = formaNueva;
        
        tiempoDeColor = Random.Range(tiempoMin, tiempoMax);

        Invoke("CambiarColorYForma", tiempoDeColor);
    }





    /// <summary>
    /// Swings the panel's x and y scale between about -60 and 60. Past -60 the scale grows, past 60
    /// it shrinks, and in between it keeps its direction. Starting from the reset value of 40 and
    /// shrinking, it takes 250 ticks, about 7.5 s, to reach -60.
    /// </summary>
    private void ReducirTamaño()
    {
        if (!cambiarColor)
        {
            //de pequeño a grande
            if (PanelColor.transform.localScale.x < -60)
            {
                crece = true;
            }//de grande a pequeño
            else if (PanelColor.transform.localScale.x > 60)
            {
                crece = false;
            }

            if (crece)
            {
                PanelColor.transform.localScale += new Vector3(tamCrecer, tamCrecer, 0);

            }
            else
            {
                PanelColor.transform.localScale -= new Vector3(tamCrecer, tamCrecer, 0);


            }
        }
    }

    /// <summary>
    /// A caught drop adds one point and 5 lives, capped at 40. The bar is still redrawn by 5, but
    /// DibujarBarraVida stops at the last segment.
    /// </summary>
    public void SubirVida()
    {
        if (!juegoParado)
        {
            if (vidas > 0)
            {
                puntuacion++;
                vidas = vidas + 5;
                // This cap keeps vidas in line with the 40 bar segments.
                if (vidas > 40)
                {
                    vidas = 40;
                }
                DibujarBarraVida(5);

            }

            if (vidas < 1)
            {
                GameOver();
            }
        }
    }

    /// <summary>
    /// Takes 3 lives; if vidas goes below 1, GameOver runs.
    /// </summary>
    public void BajarVida()
    {
        if (!juegoParado)
        {
            if (vidas > 0)
            {
                vidas = vidas - 3;
                DibujarBarraVida(-3);

            }

            if (vidas < 1)
            {
                GameOver();
            }
        }
    }

    /// <summary>
    /// Takes 1 life, for example on each burn event, with the same game-over check as BajarVida.
    /// </summary>
    public void QuemarVida()
    {
        if (!juegoParado)
        {
            if (vidas > 0)
            {
                vidas = vidas - 1;
                DibujarBarraVida(-1);

            }

            if (vidas < 1)
            {
                GameOver();
            }


        }
    }

    /// <summary>
    /// Moves the lit edge of the bar by i segments. For a negative i it whitens downward: from 39
    /// with i = -3 it whitens 39, 38 and 37 and leaves indexVida at 36. For a positive i it lights
    /// upward, stopping at 39, and colours by index: above 18 green, 10 to 18 yellow, 1 to 9 red.
    /// Segment 0 is never recoloured.
    /// </summary>
    private void DibujarBarraVida(int i)
    {
        jVida = indexVida;

        if (i < 0)
        {
            while (indexVida > (jVida + i) && indexVida > -1)
            {
                BarraVida[indexVida].GetComponent<Image>().color = Color.white;
                indexVida--;
            }
        }
        else
        {
            while (indexVida < (jVida + i) && indexVida < 39)
            {
                indexVida++;
                //temas
                if (indexVida > 18)
                {
                    BarraVida[indexVida].GetComponent<Image>().color = Color.green;
                }

                else if (indexVida > 9)
                {
                    BarraVida[indexVida].GetComponent<Image>().color = Color.yellow;
                }
                else if (indexVida > 0)
                {
                    BarraVida[indexVida].GetComponent<Image>().color = Color.red;
                }
            }
        }

    }

    /// <summary>
    /// Clamps the score to 999999 so it always fits the six-digit zero-padded label.
    /// </summary>
    public void ActualizarPuntuacion()
    {

        if (puntuacion > 999999)
        {
            puntuacion = 999999;
        }

        puntuacionText.text = puntuacion.ToString("000000");
    }

    /// <summary>
    /// Ends the round. It blocks further life changes, cancels every scheduled call by name and
    /// refreshes the score one last time. It then copies the score and the saved player name, "AAA"
    /// if none is saved, to the game-over GUI, resets the panel to white and stops the emitter.
    /// </summary>
    private void GameOver()
    {
        panelPause.SetActive(false);
        botonPause.SetActive(false);

        juegoParado = true;
        CancelInvoke("Reloj");
        CancelInvoke("ActualizarPuntuacion");
        CancelInvoke("Create");
        CancelInvoke("CambiarVelocidad");
        CancelInvoke("CambiarColor");
        CancelInvoke("CambiarForma");
        CancelInvoke("CambiarColorYForma");
        CancelInvoke("ReducirTamaño");
        // Runs once more here because the repeating refresh was just cancelled and could otherwise
        // show an older score.
        ActualizarPuntuacion();

        Manager.Instance.guiGamelogic.ScorePlayerGO.text = puntuacionText.text;

        Manager.Instance.guiGamelogic.NamePlayerGO.text = Manager.Instance.settingsManager.GetPlayerPrefString("namePlayer", "AAA");

        PanelColor.transform.localScale = new Vector3(40, 40, 0);
        PanelColor.GetComponent<SpriteRenderer>().color = Color.white;

        panelGO.SetActive(true);
        sistema.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

    }
    
}
