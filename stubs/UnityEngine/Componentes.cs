// Stand-in for the Unity engine (not Unity itself): the built-in components, UnityEngine.UI and
// UnityEngine.EventSystems, with only the members that the scripts in src/ and host/ call. Nothing
// is drawn or heard; sprites and clips are blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Every mode acts as an impulse on a body of mass 1, in the body's own frame.
        public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity += transform.rotation * force;
    }

    public class Collider : Component { }
    public class Collider2D : Component { }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;
        public void Play() { }
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> valores = new Dictionary<string, bool>();
        public bool GetBool(string name) => valores.TryGetValue(name, out var v) && v;
        public void SetBool(string name, bool value) => valores[name] = value;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        public float aspect = 1;
    }

    public class Canvas : Component { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Scrollbar : MonoBehaviour
    {
        public float value;
    }

    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> llamadas = new List<Action>();
            public void AddListener(Action call) => llamadas.Add(call);
            public void Invoke() => llamadas.ForEach(l => l());
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
