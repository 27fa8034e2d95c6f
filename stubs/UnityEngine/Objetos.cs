// Stand-in for the Unity engine (not Unity itself): Object, GameObject, Component, MonoBehaviour and
// Transform, with only the members that the scripts in src/ and host/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string nombre;
        internal bool destruido;

        public virtual string name { get => nombre; set => nombre = value; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destruido ? b is null || b.destruido : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b && this == b;
        public override int GetHashCode() => base.GetHashCode();

        internal Object Copia() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go)
                return Motor.Clonar(go, null, go.name + "(Clone)") as T;
            var c = (Component)(Object)original;
            var copia = Motor.Clonar(c.gameObject, null, c.gameObject.name + "(Clone)");
            return (T)(Object)copia.componentes[c.gameObject.componentes.IndexOf(c)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copia = Instantiate(original);
            var t = copia is GameObject go ? go.transform : ((Component)(Object)copia).transform;
            t.position = position;
            t.rotation = rotation;
            return copia;
        }

        /// <summary>
        /// Only a GameObject is queued for removal here, and a component passed in is ignored;
        /// Unity's Destroy removes that component from its object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Motor.aDestruir.Add(go);
        }

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).transform.root.gameObject.persistente = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Motor.objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true, persistente;
        public string tag = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            Motor.objetos.Add(this);
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            componentes.Add(transform);
            foreach (var t in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
        }

        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activo = value;
            if (value && !Motor.cargando && activeInHierarchy) Motor.Despertar(this);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            componentes.Add(c);
            if (!Motor.cargando && activeInHierarchy) Motor.Despertar(this);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            var propio = GetComponent<T>();
            return propio != null ? propio : transform.hijos.Where(h => h.gameObject.activeInHierarchy)
                .Select(h => h.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        // Calls the method of that name on every script of the object; those without it are skipped.
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in componentes.OfType<MonoBehaviour>().ToArray())
                Motor.Llamar(c, methodName, value);
        }

        /// <summary>
        /// Gives null when no active object carries the tag, even for a tag that does not exist;
        /// Unity throws for a tag that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Motor.objetos.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        internal bool despierto, iniciado;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Motor.Programar(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Motor.Programar(this, methodName, time, repeatRate);
        public void CancelInvoke() => Motor.Cancelar(this, null);
        public void CancelInvoke(string methodName) => Motor.Cancelar(this, methodName);
    }

    // A child's position follows its parent's; parents' rotation and scale are not applied.
    public class Transform : Component
    {
        internal List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; internal set; }
        public Transform root => parent == null ? this : parent.root;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void SetParent(Transform p)
        {
            var pos = position;
            parent?.hijos.Remove(this);
            parent = p;
            p?.hijos.Add(this);
            position = pos;
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            var grados = 180 / Math.PI;
            rotation = Quaternion.Euler((float)(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * grados),
                (float)(Math.Atan2(d.x, d.z) * grados), 0);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Settable here, while in Unity RectTransform.rect is read-only.
        /// </summary>
        public Rect rect { get; set; }
    }
}
