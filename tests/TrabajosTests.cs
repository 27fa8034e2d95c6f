/*
 * Drives the game end to end: each test opens a scene, feeds host commands such as click, wait,
 * enter, key, drag and swipe through Run, then checks objects found by name in Motor.objetos,
 * their texts, colours and transforms, and the values left in PlayerPrefs. Test parallelization is
 * turned off for the whole assembly because every test works on the same static Motor,
 * Time.timeScale and Console. Tocar and Perder play colour mode by waiting until a drop of the
 * wanted kind is active and then clicking it by name and position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test opens the host's scenes and drives them with the host's commands, on a fresh engine
// with its PlayerPrefs in a temporary file.
public class TrabajosTests : IDisposable
{
    /// <summary>
    /// A new GUID as the file name gives every test instance its own preferences file, which
    /// Dispose deletes.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    /// <summary>
    /// Filled by the handler that Abrir attaches to Application.logMessageReceived; only the
    /// end-of-round test reads it.
    /// </summary>
    readonly List<string> log = new List<string>();

    public TrabajosTests()
    {
        // The path is set before the reset, and Motor.Reiniciar later in a test leaves it
        // unchanged, so scores saved earlier in the same test are still read.
        PlayerPrefs.ruta = prefs;
        Motor.Reiniciar();
    }

    public void Dispose()
    {
        Motor.Reiniciar();
        File.Delete(prefs);
    }

    /// <summary>
    /// Runs the lines in order, so a single call can chain clicks and waits, as in "click Colores",
    /// "wait 0.3".
    /// </summary>
    static void Run(params string[] lineas)
    {
        foreach (var linea in lineas) Programa.Ejecutar(linea);
    }

    /// <summary>
    /// Console.Out is put back in finally, so even a failing action leaves later output on the real
    /// console; the returned text is what was written meanwhile, such as the OpenURL and Reporter
    /// lines.
    /// </summary>
    static string Salida(Action accion)
    {
        var anterior = Console.Out;
        var salida = new StringWriter();
        Console.SetOut(salida);
        try { accion(); } finally { Console.SetOut(anterior); }
        return salida.ToString();
    }

    /// <summary>
    /// First throws when no object has that name, which fails the test; if several share it, the
    /// earliest in Motor.objetos is used.
    /// </summary>
    static GameObject Obj(string nombre) => Motor.objetos.First(o => o.name == nombre);
    static string Texto(string nombre) => Obj(nombre).GetComponent<Text>().text;
    static Color Imagen(string nombre) => Obj(nombre).GetComponent<Image>().color;
    static SpriteRenderer Panel => Obj("PanelColor").GetComponent<SpriteRenderer>();
    /// <summary>
    /// Color is a struct, so Equals compares all four floats exactly with the target panel's
    /// colour.
    /// </summary>
    static bool Acierta(GameObject gota) => gota.GetComponent<SpriteRenderer>().color.Equals(Panel.color);
    /// <summary>
    /// Only active clones are listed, in Motor.objetos order; a drop's place in this list, counted
    /// from 1, is what click commands get after its name.
    /// </summary>
    static List<GameObject> Gotas => Motor.objetos.Where(o => o.activeInHierarchy && o.name.StartsWith("Gota") && o.name.EndsWith("(Clone)")).ToList();

    void Abrir()
    {
        Programa.Abrir("0Start");
        // Attached after the scene opens and never removed; Motor.Reiniciar in Dispose starts the
        // next test afresh.
        Application.logMessageReceived += (texto, pila, tipo) => log.Add(texto);
        // The start test shows 0Start still loaded at 0.2 s and 1Menu by 0.4 s, so after this wait
        // the menu is open.
        Run("wait 0.4");
    }

    void Jugar(string boton)
    {
        Abrir();
        // The 0.3 s wait lets the game scene load; the round test checks Motor.escena right after
        // this.
        Run("click " + boton, "wait 0.3");
    }

    // Colour mode: taps a drop whose colour is the target's, or one whose colour is not.
    static void Tocar(bool acierta)
    {
        GameObject gota = null;
        // The assignment inside the condition keeps the found drop; at most 100 waits of 0.1 s, so
        // 10 s of game time, before Assert.NotNull fails.
        for (int i = 0; i < 100 && (gota = Gotas.FirstOrDefault(g => Acierta(g) == acierta)) == null; i++)
            Run("wait 0.1");
        Assert.NotNull(gota);
        Run("click " + gota.name + " " + (Gotas.IndexOf(gota) + 1), "wait 0.02");
    }

    static void Perder()
    {
        // From the health tests, the bar has 40 pieces and a miss clears 3, so 14 misses end a
        // full round and 60 leaves room for drops that land in between.
        for (int i = 0; i < 60 && !Obj("GameOver").activeSelf; i++) Tocar(false);
        Assert.True(Obj("GameOver").activeSelf);
    }

    [Fact]
    public void Inicio_LeeLosAjustesYAbreElMenu()
    {
        PlayerPrefs.SetString("dificultad", "dificil");
        PlayerPrefs.SetString("tema", "tema2");
        PlayerPrefs.SetInt("mute", 1);
        Programa.Abrir("0Start");
        Assert.Equal(("dificil", "tema2", 1), (Manager.Instance.dificultad, Manager.Instance.tema, Manager.Instance.mute));
        Run("wait 0.2");
        Assert.Equal("0Start", Motor.escena);
        Run("wait 0.2");
        Assert.Equal("1Menu", Motor.escena);
    }

    [Fact]
    public void Menu_PanelesTiendaTemaMuteCargaYSalir()
    {
        Abrir();
        var salida = Salida(() => Run("click Instrucciones", "click Ajustes", "click Ajustes", "click PlayStore", "click Tema2", "click Mute"));
        var animator = Obj("Canvas").GetComponent<Animator>();
        Assert.Equal((true, false), (animator.GetBool("Instructions"), animator.GetBool("Settings")));
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Games", salida);
        Assert.Equal(("tema2", "tema2"), (PlayerPrefs.GetString("tema"), Manager.Instance.tema));
        Assert.Equal((1, true), (PlayerPrefs.GetInt("mute"), Obj("Musica").GetComponent<AudioSource>().mute));
        Run("click Mute");
        Assert.Equal((0, false), (PlayerPrefs.GetInt("mute"), Obj("Musica").GetComponent<AudioSource>().mute));
        Run("click Colores", "wait 0.1");
        Assert.Equal("1Menu", Motor.escena);
        Run("click Salir");
        Assert.True(Motor.salir);
    }

    [Theory]
    [InlineData("Colores", "2Game", "GotaColor(Clone)", true, false)]
    [InlineData("Formas", "3Game", "GotaForma(Clone)", false, true)]
    [InlineData("ColoresYFormas", "4Game", "GotaFormaColor(Clone)", true, true)]
    public void Ronda_CadaModoCambiaSuObjetivo(string boton, string escena, string gota, bool cambiaColor, bool cambiaForma)
    {
        Jugar(boton);
        Assert.Equal(escena, Motor.escena);
        Run("wait 0.4");
        var (color, forma) = (Panel.color, Panel.sprite);
        // The first change comes at 0.1 s, the second 2 to 4 s later, the third 2 s after that at the soonest.
        Run("wait 4");
        Assert.Equal((cambiaColor, cambiaForma), (!Panel.color.Equals(color), Panel.sprite != forma));
        var logica = Manager.Instance.gamelogic;
        Assert.NotEmpty(Gotas);
        Assert.All(Gotas, g => Assert.Equal(gota, g.name));
        Assert.All(Gotas, g => Assert.Contains(g.GetComponent<SpriteRenderer>().color, logica.colors));
        Assert.All(Gotas, g => Assert.Contains(g.GetComponent<SpriteRenderer>().sprite, logica.dropsSprites));
        Assert.Equal(("04 sec", "000000"), (Texto("Reloj"), Texto("Puntuacion")));
        Assert.True(Obj("Sistema").GetComponent<Rigidbody2D>().velocity.y > 30);
        Assert.NotEqual(40, Obj("PanelColor").transform.localScale.x);
        // After the round the target stays white, still and at scale 40.
        for (int i = 0; i < 80; i++) Run("enter Quemador " + gota.Replace("(Clone)", ""));
        var sprite = Panel.sprite;
        Run("wait 5");
        Assert.Equal((true, Color.white, sprite, 40f), (Obj("GameOver").activeSelf, Panel.color, Panel.sprite, Obj("PanelColor").transform.localScale.x));
    }

    [Fact]
    public void Gotas_AciertoSumaFalloRestaYSinVidaTermina()
    {
        Jugar("Colores");
        Tocar(false);
        // Maps the indices to the colours of Vida39 to Vida36: one miss from 40 pieces leaves 37,
        // so Vida37 and up turn white and Vida36 stays green.
        Assert.Equal(new[] { Color.white, Color.white, Color.white, Color.green }, new[] { 39, 38, 37, 36 }.Select(i => Imagen("Vida" + i)));
        Tocar(true);
        Run("wait 0.4");
        Assert.Equal("000001", Texto("Puntuacion"));
        // Range(19, 21) yields 19 to 39: the hit restores the pieces the miss took, and the bar
        // ends at Vida39.
        Assert.All(Enumerable.Range(19, 21), i => Assert.Equal(Color.green, Imagen("Vida" + i)));
        // Down to 1 health, then a point and the last health in one frame: the final score counts it.
        for (int i = 0; i < 13; i++) Tocar(false);
        Func<bool, List<int>> indices = acierta => Gotas.Select((g, i) => (g, i)).Where(p => Acierta(p.g) == acierta).Select(p => p.i).ToList();
        // Waits, up to 10 s, until one hit drop and two miss drops are on screen at once, so all
        // three clicks can go with no wait in between.
        for (int i = 0; i < 100 && (indices(true).Count < 1 || indices(false).Count < 2); i++) Run("wait 0.1");
        var (acierto, fallos) = (indices(true), indices(false));
        // With 1 piece, a hit gives 5 and two misses take 6, reaching 0; the final score 000002 is
        // the earlier point plus this hit.
        Run("click GotaColor(Clone) " + (acierto[0] + 1), "click GotaColor(Clone) " + (fallos[0] + 1), "click GotaColor(Clone) " + (fallos[1] + 1));
        Assert.Equal((true, "000002"), (Obj("GameOver").activeSelf, Texto("PuntuacionFinal")));
        Assert.False(Obj("Pausa").activeSelf);
    }

    [Fact]
    public void BarraVida_RojoAmarilloYVerdePorTramos()
    {
        Jugar("Colores");
        for (int i = 0; i < 11; i++) Tocar(false);
        Tocar(true);
        Tocar(true);
        Tocar(true);
        // After 11 misses 7 pieces remain, and three hits of 5 give 22, so Vida0 to Vida21 are
        // lit: under 10 red, 10 to 18 yellow, 19 and up green, Vida22 white.
        Assert.Equal(new[] { Color.red, Color.red, Color.yellow, Color.yellow, Color.green, Color.green, Color.white },
            new[] { 7, 9, 10, 18, 19, 21, 22 }.Select(i => Imagen("Vida" + i)));
    }

    [Fact]
    public void Barreras_QuemadorAlternaYDestructorQuita()
    {
        Jugar("Colores");
        // The drop name is given without "(Clone)".
        Run("enter Quemador GotaColor");
        // The first entry greys the drop and costs no health; the second, below, clears one piece.
        Assert.Equal((Color)new Color32(69, 69, 69, 186), Gotas.Last().GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.green, Imagen("Vida39"));
        Run("enter Quemador GotaColor");
        Assert.Equal((Color.white, Color.green), (Imagen("Vida39"), Imagen("Vida38")));
        var gota = Gotas[0];
        // Destroy only queues the object, so the short wait is needed before it leaves
        // Motor.objetos.
        Run("enter Destructor " + gota.name, "wait 0.02");
        Assert.DoesNotContain(gota, Motor.objetos);
    }

    [Fact]
    public void FinDeRonda_NombreTecladoPuntuacionesYBotones()
    {
        Jugar("Colores");
        Perder();
        Run("wait 0.4");
        Assert.Equal(("AAA", "000000"), (Texto("Nombre"), Texto("PuntuacionFinal")));
        // With only two letters Aceptar stores nothing and keeps JugarOtraVez hidden.
        Run("click Nombre", "click A", "click B", "click Aceptar");
        Assert.Equal(("", false), (PlayerPrefs.GetString("HighScoresC"), Obj("JugarOtraVez").activeSelf));
        // The name takes three letters at most, so D after C is dropped.
        Run("click C", "click D");
        Assert.Equal("ABC", Texto("Nombre"));
        Run("click Aceptar", "click Puntuaciones");
        // Colour mode's table is stored as JSON under HighScoresC.
        Assert.Equal("{\"entries\":[{\"score\":0,\"name\":\"ABC\"}]}", PlayerPrefs.GetString("HighScoresC"));
        Assert.Equal("1º : ABC - 0", Texto("Fila(Clone)"));
        Assert.Equal((false, false, true, true), (Obj("Teclado").activeSelf, Obj("Aceptar").activeSelf, Obj("JugarOtraVez").activeSelf, Obj("Menu").activeSelf));
        Run("click JugarOtraVez", "wait 0.3");
        Assert.Equal(("2Game", false), (Motor.escena, Obj("GameOver").activeSelf));
        Perder();
        // The name accepted last round is offered again.
        Assert.Equal("ABC", Texto("Nombre"));
        Time.timeScale = 0;
        Run("click Aceptar", "click Menu");
        // Both log lines with that prefix, checked in this order: show, then load.
        Assert.Equal(new[] { "Tappx: interstitialShow", "Tappx: loadInterstitial" }, log.Where(l => l.StartsWith("Tappx")));
        Run("wait 0.3");
        Assert.Equal("1Menu", Motor.escena);
    }

    [Fact]
    public void Pausa_ParaElTiempoYLoReanuda()
    {
        Jugar("Colores");
        Run("wait 1.5", "click Pausa");
        var reloj = Texto("Reloj");
        Run("wait 2");
        // While paused, two seconds pass and the clock text does not change.
        Assert.Equal((true, reloj), (Obj("PanelPausa").activeSelf, Texto("Reloj")));
        Run("click Pausa", "wait 2");
        Assert.False(Obj("PanelPausa").activeSelf);
        Assert.NotEqual(reloj, Texto("Reloj"));
    }

    [Fact]
    public void Puntuaciones_SobrevivenAlReinicioYSeBorran()
    {
        Jugar("Colores");
        Perder();
        Run("click Nombre", "click X", "click Y", "click Z", "click Aceptar");
        // The engine is reset but the preferences file stays, so the saved score and name carry
        // into the next round.
        Motor.Reiniciar();
        Jugar("Colores");
        Perder();
        // Aceptar alone saves XYZ again, the name from the first round, giving two rows.
        Run("click Aceptar", "click Puntuaciones");
        Assert.Equal(new[] { "1º : XYZ - 0", "2º : XYZ - 0" }, Motor.objetos.Where(o => o.name == "Fila(Clone)").Select(o => o.GetComponent<Text>().text));
        Run("click Menu", "wait 0.3", "click BorrarPuntuaciones");
        Assert.Equal("{\"entries\":[]}", PlayerPrefs.GetString("HighScoresC"));
        // After clearing, every one of Top1 to Top5 shows "-".
        Assert.All(Enumerable.Range(1, 5), i => Assert.Equal("-", Texto("Top" + i)));
    }

    [Fact]
    public void Marcador_TablaLlenaNombreEnBlancoTextoMaloYUnaTablaPorModo()
    {
        Jugar("ColoresYFormas");
        var marcador = Manager.Instance.Marcador;
        var gui = Manager.Instance.guiGamelogic;
        // Fills the ColoresYFormas table with 25 entries, scores 25 down to 1, names N25 to N1.
        PlayerPrefs.SetString("HighScoresSC", "{\"entries\":[" + string.Join(",", Enumerable.Range(1, 25).Reverse().Select(i => "{\"score\":" + i + ",\"name\":\"N" + i + "\"}")) + "]}");
        foreach (var (nombre, puntos) in new[] { ("LOW", "000001"), ("TOP", "000030") })
        {
            gui.NamePlayerGO.text = nombre;
            gui.ScorePlayerGO.text = puntos;
            gui.AceptarPuntuacion();
        }
        // LOW, scoring 1, does not get in; TOP, scoring 30, goes first and pushes the 1 out, so
        // the last entry scores 2.
        Assert.Equal((25, "TOP", 2), (marcador.highScores.Count, marcador.highScores[0].name, marcador.highScores[24].score));
        Assert.DoesNotContain(marcador.highScores, e => e.name == "LOW");
        // This mode writes only HighScoresSC, never the keys of the other two modes.
        Assert.Equal("", PlayerPrefs.GetString("HighScoresC") + PlayerPrefs.GetString("HighScoresS"));
        gui.NamePlayerGO.text = "";
        gui.ScorePlayerGO.text = "000099";
        // An empty name saves nothing, even with a score above the whole table.
        marcador.GuardarPuntuacion();
        Assert.DoesNotContain(marcador.highScores, e => e.score == 99);
        PlayerPrefs.SetString("HighScoresSC", "{no es json");
        // Loading text that is not JSON leaves the 25 entries in memory.
        marcador.CargarPuntuaciones();
        Assert.Equal(25, marcador.highScores.Count);
    }

    [Fact]
    public void Escape_CierraPrimeroElPanelMasInterno()
    {
        Abrir();
        Run("click Instrucciones", "click Ajustes", "click Temas");
        var animator = Obj("Canvas").GetComponent<Animator>();
        (bool, bool, bool) Paneles() => (animator.GetBool("Settings"), animator.GetBool("Themes"), animator.GetBool("Instructions"));
        // Escape closes Themes first, Menu then closes Settings, and the next Escape closes
        // Instructions, which was opened first.
        Run("key Escape");
        Assert.Equal((true, false, true), Paneles());
        Run("key Menu");
        Assert.Equal((false, false, true), Paneles());
        Run("key Escape");
        Assert.Equal((false, false, false), Paneles());
    }

    [Theory]
    [InlineData("Colores")]
    [InlineData("Formas")]
    [InlineData("ColoresYFormas")]
    public void Tema_CadaModoUsaLaPaletaDelTema(string boton)
    {
        Abrir();
        Run("click Tema3", "click " + boton, "wait 3");
        var paleta = Manager.Instance.gamelogic.colors3;
        // Colores draws from the whole palette, Formas uses only its first colour, and
        // ColoresYFormas uses the first three; in Formas the target is paleta[1].
        var gotas = boton == "Colores" ? paleta : boton == "Formas" ? new[] { paleta[0] } : paleta.Take(3).ToArray();
        Assert.NotEmpty(Gotas);
        Assert.All(Gotas, g => Assert.Contains(g.GetComponent<SpriteRenderer>().color, gotas));
        Assert.Contains(Panel.color, boton == "Formas" ? new[] { paleta[1] } : gotas);
    }

    [Fact]
    public void MuteAlEmpezarYRotacion()
    {
        PlayerPrefs.SetInt("mute", 1);
        Abrir();
        Assert.True(Obj("Musica").GetComponent<AudioSource>().mute && Obj("SonidoBoton").GetComponent<AudioSource>().mute);
        Motor.Reiniciar();
        Programa.Abrir("Main");
        Run("wait 1");
        // Precision 0 compares the y angle rounded to whole degrees.
        Assert.Equal(100, Obj("Planeta").transform.eulerAngles.y, 0);
    }

    [Fact]
    public void Main_MirillaDisparosAvionNaveDeslizarYBotones()
    {
        Programa.Abrir("Main");
        Run("wait 0.1", "drag Mirilla 150 60", "wait 0.6", "release Mirilla", "wait 0.6");
        // The positions are compared as text, with one decimal per axis.
        Assert.Equal(("(-250.0, -180.0, 0.0)", "(166.7, 100.0, 0.0)"), (Obj("Mirilla").transform.position.ToString(), Obj("Nave").transform.position.ToString()));
        Assert.Equal(4, Motor.objetos.Count(o => o.name == "Bala(Clone)"));
        Run("enter Avion BalaEnemiga");
        // One enemy hit takes the life text to 99 and turns AlphaVida red at alpha 0.3.
        Assert.Equal(("99", new Color(1, 0, 0, 0.3f)), (Texto("Vida"), Imagen("AlphaVida")));
        Assert.Contains(Motor.objetos, o => o.name == "Explosion(Clone)");
        // With the one before, 100 hits, after which Avion is gone.
        for (int i = 0; i < 99; i++) Run("enter Avion BalaEnemiga");
        // The bullet hitting Limite is removed after the short wait, so 4 bullets become 3.
        Run("enter Limite Bala(Clone)", "wait 0.02");
        Assert.DoesNotContain(Motor.objetos, o => o.name == "Avion");
        Assert.True(Obj("GameOverTexto").activeSelf);
        Assert.Equal(3, Motor.objetos.Count(o => o.name == "Bala(Clone)"));

        // swipeValueX is private, so it is read through reflection with NonPublic and Instance
        // flags.
        var swipe = typeof(SwipeDetector).GetField("swipeValueX", BindingFlags.NonPublic | BindingFlags.Instance);
        var detector = Obj("Swipe").GetComponent<SwipeDetector>();
        Run("swipe 10 300");
        Assert.Equal(1f, swipe.GetValue(detector));
        Run("swipe 300 10", "swipe 10 50");
        Assert.Equal(-1f, swipe.GetValue(detector));

        Run("enter Nave BalaEnemiga", "wait 0.1");
        // Losing Nave stops time at scale 0; Reiniciar brings Nave back and sets the scale to 1.
        Assert.Equal((false, 0f), (Motor.objetos.Any(o => o.name == "Nave"), Time.timeScale));
        Run("click Reiniciar", "wait 0.02");
        Assert.Equal((true, 1f), (Motor.objetos.Any(o => o.name == "Nave"), Time.timeScale));
        Run("click Empezar", "wait 0.02");
        Assert.Equal("0Start", Motor.escena);
    }

    [Fact]
    public void Reporter_DibujaCadaLineaUnaVez()
    {
        Programa.Abrir("0Start");
        var salida = Salida(() =>
        {
            Debug.Log("hola");
            Run("wait 0.02", "wait 0.02");
        });
        // Assert.Single requires exactly one match, so two waits must not log the line twice; the
        // pipe is escaped for the regex.
        Assert.Single(Regex.Matches(salida, @"Reporter \| Log: hola"));
    }
}
