// The engine player's part, which Unity does and can't here: opens a scene and turns typed lines
// (wait, click, drag, release, swipe, key, enter, show) into frames, taps, triggers and the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Programa
{
    public static void Main(string[] args)
    {
        Abrir(args.Length > 0 ? args[0] : "0Start");
        string linea;
        while (!Motor.salir && (linea = Console.ReadLine()) != null)
        {
            Ejecutar(linea);
        }
    }

    public static void Abrir(string escena)
    {
        Escenas.Registrar();
        Motor.Cargar(escena);
    }

    public static void Ejecutar(string linea)
    {
        var p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return;
        var datos = new PointerEventData();
        switch (p[0])
        {
            case "wait":
                for (int i = (int)Math.Round(Numero(p[1]) / Motor.Paso); i > 0 && !Motor.salir; i--) Motor.Frame();
                break;
            case "click":
                var objeto = Buscar(p[1], p.Length > 2 ? int.Parse(p[2]) : 1);
                var boton = objeto?.GetComponent<Button>();
                if (boton != null && boton.interactable)
                {
                    boton.onClick.Invoke();
                    break;
                }
                foreach (var h in Manejadores<IPointerDownHandler>(objeto)) h.OnPointerDown(datos);
                foreach (var h in Manejadores<IPointerUpHandler>(objeto)) h.OnPointerUp(datos);
                break;
            case "drag":
                Input.mousePosition = new Vector3(Numero(p[2]), Numero(p[3]), 0);
                foreach (var h in Manejadores<IDragHandler>(Buscar(p[1]))) h.OnDrag(datos);
                break;
            case "release":
                foreach (var h in Manejadores<IPointerUpHandler>(Buscar(p[1]))) h.OnPointerUp(datos);
                break;
            case "swipe":
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(Numero(p[1]), 0) } };
                Motor.Frame();
                Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(Numero(p[2]), 0) } };
                Motor.Frame();
                Input.touches = new Touch[0];
                break;
            case "key":
                Input.teclas.Add(Enum.Parse<KeyCode>(p[1]));
                Motor.Frame();
                break;
            case "enter":
                var destino = Buscar(p[1]);
                var otro = Motor.objetos.FirstOrDefault(o => o.activeInHierarchy && o.name == p[2]);
                if (otro == null && Escenas.prefabs.TryGetValue(p[2], out var prefab)) otro = UnityEngine.Object.Instantiate(prefab);
                if (destino == null || otro == null) break;
                if (otro.GetComponent<Collider>() != null) destino.SendMessage("OnTriggerEnter", otro.GetComponent<Collider>());
                if (otro.GetComponent<Collider2D>() != null) destino.SendMessage("OnTriggerEnter2D", otro.GetComponent<Collider2D>());
                break;
            case "show":
                Mostrar(p.Length > 1 ? p[1] : null);
                break;
            default:
                Console.WriteLine("unknown command: " + linea);
                break;
        }
    }

    static float Numero(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);

    static T[] Manejadores<T>(GameObject objeto) => objeto?.GetComponents<T>() ?? new T[0];

    static GameObject Buscar(string nombre, int n = 1)
    {
        var objeto = Motor.objetos.Where(o => o.activeInHierarchy && o.name == nombre).Skip(n - 1).FirstOrDefault();
        if (objeto == null) Console.WriteLine("no active object " + nombre + " " + n);
        return objeto;
    }

    static void Mostrar(string nombre)
    {
        Console.WriteLine("== " + Motor.escena);
        foreach (var o in Motor.objetos.Where(o => o.activeInHierarchy && (nombre == null || o.name == nombre)))
        {
            var linea = o.name + " pos=" + o.transform.position + " rot=" + o.transform.eulerAngles;
            if (o.GetComponent<Text>() != null) linea += " text=\"" + o.GetComponent<Text>().text + "\"";
            if (o.GetComponent<Image>() != null) linea += " image=" + o.GetComponent<Image>().color;
            var sprite = o.GetComponent<SpriteRenderer>();
            if (sprite != null) linea += " sprite=" + sprite.sprite?.name + " color=" + sprite.color;
            var animator = o.GetComponent<Animator>();
            if (animator != null) linea += " animator=" + string.Join(",", animator.valores.Select(v => v.Key + ":" + v.Value));
            Console.WriteLine(linea);
        }
    }
}
