// Stand-in for Unity's object model (Object, GameObject, components, Transform), written for this
// project: not Unity's code. Only the members that src/ or the player call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object _a, Object _b)
        {
            bool _aNull = _a is null || _a.destroyed;
            bool _bNull = _b is null || _b.destroyed;
            return _aNull || _bNull ? _aNull && _bNull : ReferenceEquals(_a, _b);
        }

        public static bool operator !=(Object _a, Object _b) => !(_a == _b);
        public override bool Equals(object _other) => _other is Object _object ? this == _object : _other is null && this == null;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Clones the object and its children into the scene, named "name(Clone)", and wakes the clone
        /// at once.
        /// </summary>
        public static GameObject Instantiate(GameObject _original, Vector3 _position, Quaternion _rotation)
        {
            GameObject _clone = Host.Clone(_original, null);
            _clone.name = _original.name + "(Clone)";
            _clone.transform.position = _position;
            _clone.transform.rotation = _rotation;
            Host.Awaken(_clone);
            return _clone;
        }

        // Removed at the end of the frame.
        public static void Destroy(GameObject _gameObject) => Host.doomed.Add(_gameObject);

        public static void DontDestroyOnLoad(GameObject _gameObject) => _gameObject.kept = true;

        // Components of active scene objects, enabled or not.
        public static T[] FindObjectsOfType<T>() where T : Component =>
            Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept, prefab;

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string _name)
        {
            name = _name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public void SetActive(bool _value)
        {
            activeSelf = _value;
            Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T _component = new T { gameObject = this };
            components.Add(_component);
            return _component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        // Active scene objects only.
        public static GameObject Find(string _name) => Host.objects.FirstOrDefault(o => o.name == _name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the routine up to its first yield now; Host resumes it once a frame after Update.
        public void StartCoroutine(IEnumerator _routine)
        {
            if (_routine.MoveNext())
            {
                Host.coroutines.Add(new Host.Routine { owner = this, routine = _routine, frame = Host.frameCount });
            }
        }
    }

    /// <summary>
    /// Positions only: no script applies a rotation or a scale, so none is computed.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int _index) => children[_index];

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Keeps the world position.
        public void SetParent(Transform _parent)
        {
            Vector3 _position = position;
            parent?.children.Remove(this);
            parent = _parent;
            _parent?.children.Add(this);
            position = _position;
        }

        public void Translate(float _x, float _y, float _z) => localPosition = localPosition + new Vector3(_x, _y, _z);
    }
}
