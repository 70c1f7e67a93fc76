// Stand-in for the Unity engine, which can't be had here: objects, components and transforms of the
// loaded scene, with only the members that the scripts and the host call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        bool destroyed;

        static readonly List<Object> doomed = new List<Object>();

        public static Object Instantiate(Object original)
        {
            // An original that is not a GameObject throws here, and the copy keeps the original's
            // name; Unity clones any Object and adds "(Clone)" to the name.
            return ((GameObject)original).Copy(null);
        }

        public static void Destroy(Object obj)
        {
            doomed.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            obj.Remove();
        }

        /// <summary>Called by the host when a frame ends: the deferred destroys happen now.</summary>
        public static void EndFrame()
        {
            foreach (Object obj in doomed.ToArray())
            {
                DestroyImmediate(obj);
            }
            doomed.Clear();
        }

        internal virtual void Remove()
        {
            destroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }
    }

    public class GameObject : Object
    {
        /// <summary>The loaded scene's objects; the host clears it when it loads another scene.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();

        public string tag = "Untagged";

        public int layer;

        public readonly Transform transform;

        readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.Find(c => c is T) as T;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return scene.Find(go => go.tag == tag && go.activeInHierarchy);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.layer = layer;
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    // Fields are copied shallowly, so references to objects inside the copied tree
                    // still point at the originals, unlike Unity, which remaps them to the copies.
                    copy.components.Add(component.CopyTo(copy));
                }
            }
            for (int i = 0; i < transform.GetChildCount(); i++)
            {
                transform.GetChild(i).gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal override void Remove()
        {
            base.Remove();
            scene.Remove(this);
            foreach (Component component in components)
            {
                component.Remove();
            }
            for (int i = transform.GetChildCount() - 1; i >= 0; i--)
            {
                transform.GetChild(i).gameObject.Remove();
            }
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition;

        public Quaternion localRotation = Quaternion.identity;

        public Vector3 localScale = Vector3.one;

        Transform parentTransform;

        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if ((object)parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                // The local position is kept, so the world position moves, unlike Unity, whose
                // parent setter keeps the world position.
                parentTransform = value;
                if ((object)value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public int GetChildCount()
        {
            return children.Count;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        Vector3 TransformPoint(Vector3 point)
        {
            // Only this transform's own localScale is applied, not that of its ancestors, unlike
            // Unity, which uses the full world matrix.
            return position + rotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
        }

        Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }
}
