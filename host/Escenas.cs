// The scenes, built in code as the inspector would have set them up: objects, components, public
// fields, prefabs, blank placeholder sprites and clips. No game rule lives here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public static void Registrar()
    {
        Motor.escenas["0Start"] = Inicio;
        Motor.escenas["1Menu"] = Menu;
        Motor.escenas["2Game"] = Motor.escenas["3Game"] = Motor.escenas["4Game"] = Juego;
        Motor.escenas["Main"] = Principal;
    }

    static void Inicio()
    {
        prefabs.Clear();
        var objeto = Nuevo("Manager");
        var manager = objeto.AddComponent<Manager>();
        objeto.AddComponent<SettingsManager>();
        manager.tapManager = objeto.AddComponent<TappxManagerUnity>();
        objeto.AddComponent<Reporter>();
        objeto.AddComponent<ReporterGUI>();

        var marcador = Nuevo("Marcador").AddComponent<Marcador>();
        marcador.highScores = new List<Marcador.ScoreEntry>();
        marcador.top1text = Texto("Top1", marcador.gameObject);
        marcador.top2text = Texto("Top2", marcador.gameObject);
        marcador.top3text = Texto("Top3", marcador.gameObject);
        marcador.top4text = Texto("Top4", marcador.gameObject);
        marcador.top5text = Texto("Top5", marcador.gameObject);
    }

    static void Menu()
    {
        prefabs.Clear();
        var canvas = Nuevo("Canvas", null, typeof(RectTransform), typeof(Canvas), typeof(Animator));
        var logica = canvas.AddComponent<GUIMenuLogic>();
        logica.Canvas = canvas.GetComponent<Canvas>();
        logica.animatorCanvas = canvas.GetComponent<Animator>();
        logica.sound = Sonido("Musica", canvas);
        logica.soundButton = Sonido("SonidoBoton", canvas);

        BotonMenu("Colores", canvas, GUIMenuButtons.MenuButton.LoadLevel, "2Game");
        BotonMenu("Formas", canvas, GUIMenuButtons.MenuButton.LoadLevel, "3Game");
        BotonMenu("ColoresYFormas", canvas, GUIMenuButtons.MenuButton.LoadLevel, "4Game");
        BotonMenu("PlayStore", canvas, GUIMenuButtons.MenuButton.PlayStore);
        BotonMenu("Instrucciones", canvas, GUIMenuButtons.MenuButton.ActivateInstructions);
        BotonMenu("Ajustes", canvas, GUIMenuButtons.MenuButton.ActivateSettings);
        BotonMenu("Temas", canvas, GUIMenuButtons.MenuButton.ActivateTheme);
        BotonMenu("Tema1", canvas, GUIMenuButtons.MenuButton.CambiarTema, "tema1");
        BotonMenu("Tema2", canvas, GUIMenuButtons.MenuButton.CambiarTema, "tema2");
        BotonMenu("Tema3", canvas, GUIMenuButtons.MenuButton.CambiarTema, "tema3");
        BotonMenu("Mute", canvas, GUIMenuButtons.MenuButton.MuteSound);
        BotonMenu("BorrarPuntuaciones", canvas, GUIMenuButtons.MenuButton.BorrarPuntuaciones);
        BotonMenu("Salir", canvas, GUIMenuButtons.MenuButton.Quit);
    }

    // 2Game, 3Game and 4Game share this layout; GameLogic picks the mode from the scene's name.
    static void Juego()
    {
        prefabs.Clear();
        var logica = Nuevo("GameLogic").AddComponent<GameLogic>();
        logica.MainCamera = Nuevo("Main Camera").AddComponent<Camera>();
        logica.MainCamera.aspect = 0.5625f;
        logica.dropsSprites = Enumerable.Range(1, 5).Select(i => new Sprite { name = "Gota" + i }).ToArray();
        logica.colors = Paleta(0, 1);
        logica.colors2 = Paleta(0.6f, 1);
        logica.colors3 = Paleta(0, 0.5f);
        logica.tiempoMin = 2;
        logica.tiempoMax = 4;
        logica.PanelColor = Nuevo("PanelColor");
        logica.PanelColor.AddComponent<SpriteRenderer>().sprite = logica.dropsSprites[0];
        logica.PanelColor.transform.localScale = new Vector3(40, 40, 0);
        logica.sistema = Nuevo("Sistema").transform;
        logica.sistema.gameObject.AddComponent<Rigidbody2D>();
        logica.objs2 = new[] { Gota<DropLogicColor>("GotaColor", logica.dropsSprites[0]) };
        logica.objs3 = new[] { Gota<DropLogicShape>("GotaForma", logica.dropsSprites[0]) };
        logica.objs4 = new[] { Gota<DropLogicShapeAndColor>("GotaFormaColor", logica.dropsSprites[0]) };
        Nuevo("Quemador").AddComponent<Barreras>().tipo = Barreras.tipoBarrera.quemador;
        Nuevo("Destructor").AddComponent<Barreras>().tipo = Barreras.tipoBarrera.destructor;

        var canvas = Nuevo("Canvas", null, typeof(RectTransform), typeof(Canvas));
        logica.TimeText = Texto("Reloj", canvas, "00 sec");
        logica.puntuacionText = Texto("Puntuacion", canvas, "000000");
        var barra = Nuevo("BarraVida", canvas);
        logica.BarraVida = Enumerable.Range(0, 40).Select(i =>
        {
            var imagen = Nuevo("Vida" + i, barra).AddComponent<Image>();
            imagen.color = i > 18 ? Color.green : i > 9 ? Color.yellow : Color.red;
            return imagen.gameObject;
        }).ToArray();
        Sonido("Musica", canvas);

        var gui = Nuevo("GUIGameLogic").AddComponent<GUIGameLogic>();
        gui.soundButton = Sonido("SonidoBoton", canvas);
        logica.botonPause = BotonJuego("Pausa", canvas, GUIGameButtons.GameButton.Pause);
        logica.panelPause = gui.panelPause = Panel("PanelPausa", canvas);

        var fin = logica.panelGO = Panel("GameOver", canvas);
        gui.NamePlayerGO = BotonJuego("Nombre", fin, GUIGameButtons.GameButton.AbrirTeclado).AddComponent<Text>();
        gui.Teclado = Panel("Teclado", fin);
        foreach (var letra in "ABCDEFGHIJKLMNOPQRSTUVWXYZ")
        {
            var tecla = Nuevo(letra.ToString(), gui.Teclado).AddComponent<GUITeclado>();
            tecla.gameObject.AddComponent<Button>().onClick.AddListener(tecla.OnClick);
            Texto("Letra", tecla.gameObject, letra.ToString());
        }
        gui.ScorePlayerGO = Texto("PuntuacionFinal", fin);
        gui.BotonAceptarPuntuacion = BotonJuego("Aceptar", fin, GUIGameButtons.GameButton.AceptarPuntuacion);
        gui.highscoresButton = BotonJuego("Puntuaciones", fin, GUIGameButtons.GameButton.MostrarPuntuacionesInGame).GetComponent<Button>();
        gui.playAgainButton = BotonJuego("JugarOtraVez", fin, GUIGameButtons.GameButton.PlayAgain).GetComponent<Button>();
        gui.quitButton = BotonJuego("Menu", fin, GUIGameButtons.GameButton.Menu).GetComponent<Button>();
        foreach (var boton in new[] { gui.highscoresButton, gui.playAgainButton, gui.quitButton }) boton.gameObject.SetActive(false);
        gui.marcadorInGame = Panel("MarcadorInGame", fin);
        gui.scrollMarcadorInGame = Nuevo("Scroll", gui.marcadorInGame).AddComponent<Scrollbar>();
        gui.marcadorInstanciar = Nuevo("Filas", gui.marcadorInGame);
        gui.prefabPuntuacion = Prefab(Nuevo("Fila")).AddComponent<Text>();
    }

    // The shooter's scene: the scripts that no game scene holds.
    static void Principal()
    {
        prefabs.Clear();
        var canvas = Nuevo("Canvas", null, typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler));
        canvas.tag = "Canvas";
        ((RectTransform)canvas.transform).rect = new Rect(-400, -240, 800, 480);

        var avion = Nuevo("Avion");
        var vida = avion.AddComponent<AvionJugadorSrcipt>();
        vida.explosionPrefab = Prefab(Nuevo("Explosion"));
        vida.vidaTexto = Texto("Vida", canvas);
        vida.gameOverTexto = Texto("GameOverTexto", canvas, "GAME OVER");
        vida.gameOverTexto.gameObject.SetActive(false);
        vida.alphaVida = Nuevo("AlphaVida", canvas).AddComponent<Image>();
        vida.colorSano = new Color(1, 1, 1, 0);
        vida.colorHerido = new Color(1, 0, 0, 0.3f);
        vida.alphaVida.color = vida.colorSano;

        var nave = Nuevo("Nave");
        nave.AddComponent<NaveLogic>();
        nave.transform.position = new Vector3(0, -20, 0);
        var mirilla = Nuevo("Mirilla", canvas, typeof(RectTransform)).AddComponent<MirillaScript>();
        mirilla.draggedItemGameObject = mirilla.gameObject;
        mirilla.mirrorGameObject = nave;
        mirilla.mira = Nuevo("Mira");
        mirilla.mira.transform.position = new Vector3(0, 0, 100);
        mirilla.arma1 = Nuevo("Arma1", nave);
        mirilla.arma2 = Nuevo("Arma2", nave);
        mirilla.arma1.transform.localPosition = new Vector3(-2, 0, 1);
        mirilla.arma2.transform.localPosition = new Vector3(2, 0, 1);
        mirilla.bala = Bala("Bala", "bala");
        Bala("BalaEnemiga", "balaEnemiga");
        mirilla.coorX = Texto("CoorX", canvas);
        mirilla.coorY = Texto("CoorY", canvas);
        mirilla.tamX = Texto("TamX", canvas);
        mirilla.tamY = Texto("TamY", canvas);

        Nuevo("Limite").AddComponent<ColliderDestory>().tags = new[] { "bala", "balaEnemiga" };
        Nuevo("Planeta").AddComponent<Rotate>();
        Nuevo("Swipe").AddComponent<SwipeDetector>().minSwipeDistX = 100;
        var cargar = Nuevo("Reiniciar", canvas).AddComponent<LoadScene>();
        cargar.escena = "Main";
        cargar.gameObject.AddComponent<Button>().onClick.AddListener(cargar.OnClick);
        var control = Nuevo("Empezar", canvas).AddComponent<Control_Botones>();
        control.boton = Control_Botones.tipoBoton.LoadScene;
        control.escena = Control_Botones.tipoEscena.Main;
        control.escenaLoad = "0Start";
        control.gameObject.AddComponent<Button>().onClick.AddListener(control.Accion);
    }

    static GameObject Nuevo(string nombre, GameObject padre = null, params Type[] componentes)
    {
        var objeto = new GameObject(nombre, componentes);
        objeto.transform.SetParent(padre?.transform);
        return objeto;
    }

    static GameObject Panel(string nombre, GameObject padre)
    {
        var panel = Nuevo(nombre, padre);
        panel.SetActive(false);
        return panel;
    }

    static GameObject Prefab(GameObject objeto)
    {
        prefabs[objeto.name] = objeto;
        return Motor.Prefab(objeto);
    }

    static Text Texto(string nombre, GameObject padre, string texto = "")
    {
        var t = Nuevo(nombre, padre).AddComponent<Text>();
        t.text = texto;
        return t;
    }

    // 0.2 s of blank sound, muted or not by MuteSound.
    static AudioSource Sonido(string nombre, GameObject padre)
    {
        var sonido = Nuevo(nombre, padre).AddComponent<AudioSource>();
        sonido.clip = AudioClip.Create(nombre, 8820, 1, 44100, false);
        sonido.gameObject.AddComponent<MuteSound>();
        return sonido;
    }

    static void BotonMenu(string nombre, GameObject padre, GUIMenuButtons.MenuButton tipo, string key = null)
    {
        var boton = Nuevo(nombre, padre).AddComponent<GUIMenuButtons>();
        boton.boton = tipo;
        boton.key = key;
        boton.gameObject.AddComponent<Button>().onClick.AddListener(boton.OnClick);
    }

    static GameObject BotonJuego(string nombre, GameObject padre, GUIGameButtons.GameButton tipo)
    {
        var boton = Nuevo(nombre, padre).AddComponent<GUIGameButtons>();
        boton.boton = tipo;
        boton.gameObject.AddComponent<Button>().onClick.AddListener(boton.OnClick);
        return boton.gameObject;
    }

    static GameObject Gota<T>(string nombre, Sprite sprite) where T : Component
    {
        var gota = Nuevo(nombre);
        gota.AddComponent<SpriteRenderer>().sprite = sprite;
        gota.AddComponent<Collider2D>();
        gota.AddComponent<T>();
        return Prefab(gota);
    }

    static GameObject Bala(string nombre, string tag)
    {
        var bala = Nuevo(nombre);
        bala.tag = tag;
        bala.AddComponent<Rigidbody>();
        bala.AddComponent<Collider>();
        return Prefab(bala);
    }

    static Color[] Paleta(float bajo, float alto) => new[]
    {
        new Color(alto, bajo, bajo), new Color(bajo, bajo, alto), new Color(bajo, alto, bajo),
        new Color(alto, alto, bajo), new Color(alto, bajo, alto),
    };
}
