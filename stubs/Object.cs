// A plain stand-in for Unity's UnityEngine.Object, GameObject, Component, MonoBehaviour and
// Transform: only what the scripts call and what the host needs to build a scene. Not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Only a null reference gives false here; in Unity a destroyed object also tests false,
        /// while in this stub it still tests true.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        // The object gets no more messages; it leaves the scene at the end of the frame.
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
                foreach (Transform child in g.transform.children) Destroy(child.gameObject);
        }

        // A live copy of a prefab, whose references into the prefab point at the copy's parts.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            foreach (Component part in copies.Values.OfType<Component>())
                for (var type = part.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(part) is Object o && copies.TryGetValue(o, out Object mine))
                            field.SetValue(part, mine);
            // The rotation argument is ignored here; Unity applies it to the copy.
            copy.transform.position = position;
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            // The copy keeps the original's name, whereas Unity appends "(Clone)".
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component part in original.components.Where(c => !(c is Transform)))
            {
                var mine = (Component)part.MemberwiseClone();
                mine.gameObject = copy;
                copy.components.Add(mine);
                copies[part] = mine;
            }
            foreach (Transform child in original.transform.children)
            {
                Transform mine = Copy(child.gameObject, copies).transform;
                mine.parent = copy.transform;
                mine.local = child.local;
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        // A new object joins the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { gameObject = this };
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Transform : Component
    {
        internal Vector3 local;
        Transform above;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Always world up in this stub; Unity turns it by the transform's rotation.
        /// </summary>
        public Vector3 up => Vector3.up;

        // A child's place is its parent's position plus the local position scaled by the parent's scale.
        public Vector3 position
        {
            get => above == null ? local : above.position + Scale(local, above.localScale.x, above.localScale.y, above.localScale.z);
            set => local = above == null ? value : Scale(value - above.position, 1 / above.localScale.x, 1 / above.localScale.y, 1 / above.localScale.z);
        }

        static Vector3 Scale(Vector3 v, float x, float y, float z) => new Vector3(v.x * x, v.y * y, v.z * z);

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => above;
            set
            {
                Vector3 world = position;
                above?.children.Remove(this);
                above = value;
                value?.children.Add(this);
                position = world;
            }
        }
    }
}
