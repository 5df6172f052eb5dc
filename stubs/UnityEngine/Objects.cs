// Plain stand-in for Unity's objects and components (not the real engine): game objects in the active
// scene, their transforms (world position through the parents), colliders, and blank placeholder art.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string ownName = "";

        public virtual string name { get { return ownName; } set { ownName = value; } }

        // The components of type T in the active scene, in the order they were made.
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Component
        {
            var found = new List<T>();
            foreach (GameObject go in SceneManager.objects.ToArray())
                if (includeInactive || go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) SceneManager.Enable(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // The active object with this name, or null.
        public static GameObject Find(string name)
        {
            // Only exact names match here, so a path such as "a/b" finds only an object with that
            // literal name, unlike Unity, where a slash walks down the hierarchy.
            foreach (GameObject go in SceneManager.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // Setting the parent keeps the local position, rotation and scale.
        public Transform parent
        {
            get { return parentTransform; }
            // Only the parent link and the child lists change here, so the local values stay as
            // they are and the world pose moves with the new parent, unlike Unity, where setting
            // parent keeps the world position, rotation and scale.
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
        }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                Vector3 s = parent.lossyScale;
                localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
            }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        // The world box around the collider: its centre and half extents along x, y and z.
        internal void Bounds(out Vector3 centre, out Vector3 extents)
        {
            // The box is always centred on the transform's position because this stub has no
            // center offset, unlike Unity's BoxCollider.center.
            centre = transform.position;
            Quaternion q = transform.rotation;
            Vector3 half = Vector3.Scale(size, transform.lossyScale) / 2;
            Vector3 ex = q * new Vector3(half.x, 0, 0), ey = q * new Vector3(0, half.y, 0), ez = q * new Vector3(0, 0, half.z);
            extents = new Vector3(Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x),
                                  Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y),
                                  Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z));
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    // Plays no animation: prints the trigger that was set.
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { Console.WriteLine("(animation: " + name + ")"); }
    }

    public class Camera : Behaviour { }

    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

    // Blank placeholder sound: a name and a length in seconds.
    public class AudioClip : Object
    {
        public float length = 1;
        /// <summary>
        /// Always Loaded in this stub, unlike Unity, where the value tracks whether the clip's
        /// audio data has actually loaded.
        /// </summary>
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
    }

    // Plays nothing: prints the clip that plays, and is playing for the clip's length.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int priority = 128;
        float endTime = -1;

        public bool isPlaying { get { return clip != null && Time.time < endTime; } }

        public void Play()
        {
            if (clip == null) return;
            Console.WriteLine("(sound: " + clip.name + ")");
            endTime = Time.time + clip.length;
        }
    }

    // Blank placeholder art: a name and no data.
    public class Mesh : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}
