// Stand-in for the Unity engine (UnityEngine): objects, components and the legacy GUI elements. Plain: a child keeps
// its own world position and rotation (only activity and the search for children follow the parent), and nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object is false and equals null, as in the engine.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object o) { Engine.Destroy(o); }
        /// <summary>
        /// Only a GameObject is accepted: a component throws an InvalidCastException here, unlike
        /// Unity, which keeps the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { Engine.Keep(((GameObject)o).transform); }

        // A copy of a GameObject (its name and tag) in the current scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, which clones the whole object with its components and children, this
            // copies no components or children, and an original that is not a GameObject throws.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = ((GameObject)original).tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in Engine.Objects)
                if (go.activeInHierarchy && go.GetComponent<T>()) return go.GetComponent<T>();
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour) Engine.AddScript((MonoBehaviour)c);
            return c;
        }

        // This object and its active children, in the order of the hierarchy.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found) where T : Component
        {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components) if (c is T && !c.destroyed) found.Add((T)c);
            foreach (Transform child in t.children) Collect(child, found);
        }

        public GameObject gameObject { get { return this; } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public static GameObject Find(string name)
        {
            // Matches the name alone: unlike Unity, a path such as Parent/Child is not searched
            // through the hierarchy.
            foreach (GameObject go in Engine.Objects) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach (GameObject go in Engine.Objects) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        /// <summary>
        /// Setting a component's name stores it on the component, which this getter then ignores.
        /// In Unity, the same assignment renames the GameObject.
        /// </summary>
        public override string name { get { return gameObject.name; } }
        public Transform transform { get { return gameObject.transform; } }
        public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }

        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Gives and sets world angles, unlike Unity, where a child's local angles are relative to
        /// its parent.
        /// </summary>
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        // Turns to face the target, world up kept up.
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            if (d.magnitude < 1e-6f) return;
            rotation = Quaternion.Euler(-(float)Math.Atan2(d.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelTimers(this); }
        public void StartCoroutine(string methodName) { Engine.StartCoroutine(this, (IEnumerator)Engine.Send(this, methodName)); }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    // Box bounds of size around the object's position; no simulation (the host reports contacts).
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go ? go.GetComponent<Camera>() : null;
            }
        }

        // The stand-in camera maps screen pixels straight onto world x/y, looking along +z.
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = new Vector3(position.x, position.y, -1e6f) }; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    public class GUIElement : Behaviour
    {
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        // The legacy rule: centred on the viewport position, localScale times the screen, then pixelInset added.
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = s.x * Screen.width, h = s.y * Screen.height;
            return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            // Only logs the clip's name. Unity plays the clip through a temporary audio source.
            if (AudioListener.volume > 0) Debug.Log("[sound] " + (clip ? clip.name : "none"));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object o;
            // A path with nothing registered gives a new blank Texture2D named after the path,
            // unlike Unity, which returns null.
            return registered.TryGetValue(path, out o) ? o : new Texture2D { name = path };
        }
    }
}
