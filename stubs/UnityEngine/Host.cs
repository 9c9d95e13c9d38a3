// Stand-in for the part of the Unity engine that runs a game: scenes, frames, messages, physics and
// coroutines. Not Unity's code, and not a Unity class: the stand-in player drives the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static List<Routine> coroutines = new List<Routine>();
        internal static string activeScene, pendingScene;
        internal static int frameCount;

        // How many scenes have loaded since the start.
        public static int loads { get; private set; }
        static bool loading;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// What the Ads stand-in reports after a video; only a test sets anything but Finished.
        /// </summary>
        public static ShowResult adResult = ShowResult.Finished;

        // Empties the engine, for a new start.
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            coroutines.Clear();
            scenes.Clear();
            contacts.Clear();
            activeScene = pendingScene = null;
            frameCount = loads = 0;
            Time.timeScale = 1f;
            Time.time = 0f;
            Input.Clear();
            adResult = ShowResult.Finished;
        }

        public static void Register(string _name, Action _build) => scenes[_name] = _build;

        // Takes the object and its children out of the scene: a prefab gets no message and no collision.
        public static void Prefab(GameObject _gameObject)
        {
            _gameObject.prefab = true;
            objects.Remove(_gameObject);
            foreach (Transform _child in _gameObject.transform.children)
            {
                Prefab(_child.gameObject);
            }
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene and wakes its active
        /// behaviours.
        /// </summary>
        public static void Load(string _name)
        {
            foreach (GameObject _gameObject in objects.Where(o => !Root(o).kept).ToList())
            {
                Kill(_gameObject);
            }
            activeScene = _name;
            loads++;
            loading = true;
            scenes[_name]();
            loading = false;
            foreach (GameObject _gameObject in objects.ToList())
            {
                Awaken(_gameObject);
            }
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;

            Each("Start", true);
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics();
            }
            Each("Update");

            foreach (Routine _routine in coroutines.Where(r => r.frame < frameCount).ToList())
            {
                _routine.frame = frameCount;
                if (_routine.owner == null || !Run(() => _routine.routine.MoveNext()))
                {
                    coroutines.Remove(_routine);
                }
            }

            foreach (GameObject _gameObject in doomed.ToList())
            {
                Kill(_gameObject);
            }
            doomed.Clear();
            if (pendingScene != null)
            {
                string _scene = pendingScene;
                pendingScene = null;
                Load(_scene);
            }
            Input.EndFrame();
        }

        // The pointer stands for mouse button 0 and touch 0 together, as on a phone.
        public static void Press(float _x, float _y)
        {
            Input.pointer = new Vector3(_x, _y, 0);
            Input.down = true;
        }

        public static void Hold(float _x, float _y) => Input.pointer = new Vector3(_x, _y, 0);

        public static void Release()
        {
            Input.held = false;
            Input.up = true;
        }

        public static void Key(KeyCode _key) => Input.keys.Add(_key);

        // Wakes the behaviours of an active scene object and its children that have not woken yet.
        internal static void Awaken(GameObject _gameObject)
        {
            if (loading || _gameObject.prefab || _gameObject.destroyed || !_gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour _behaviour in _gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                _behaviour.awoken = true;
                Send(_behaviour, "Awake");
            }
            foreach (Transform _child in _gameObject.transform.children.ToList())
            {
                Awaken(_child.gameObject);
            }
        }

        // Copies the object, its components' fields (lists and arrays copied, not shared) and its children.
        internal static GameObject Clone(GameObject _source, Transform _parent)
        {
            GameObject _copy = new GameObject(_source.name) { tag = _source.tag, activeSelf = _source.activeSelf };
            _copy.transform.SetParent(_parent);
            _copy.transform.localPosition = _source.transform.localPosition;
            foreach (Component _component in _source.components.Where(c => !(c is Transform)))
            {
                Component _new = (Component)Activator.CreateInstance(_component.GetType());
                _new.gameObject = _copy;
                _copy.components.Add(_new);
                if (_component is Behaviour _behaviour)
                {
                    ((Behaviour)_new).enabled = _behaviour.enabled;
                }
                for (Type _type = _component.GetType(); _type != typeof(MonoBehaviour) && _type != typeof(Behaviour) && _type != typeof(Component); _type = _type.BaseType)
                {
                    foreach (FieldInfo _field in _type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object _value = _field.GetValue(_component);
                        if (_value is Array _array)
                        {
                            _value = _array.Clone();
                        }
                        else if (_value is IList)
                        {
                            _value = Activator.CreateInstance(_value.GetType(), _value);
                        }
                        _field.SetValue(_new, _value);
                    }
                }
            }
            foreach (Transform _child in _source.transform.children)
            {
                Clone(_child.gameObject, _copy.transform);
            }
            return _copy;
        }

        static GameObject Root(GameObject _gameObject) =>
            _gameObject.transform.parent == null ? _gameObject : Root(_gameObject.transform.parent.gameObject);

        static void Kill(GameObject _gameObject)
        {
            foreach (Transform _child in _gameObject.transform.children.ToList())
            {
                Kill(_child.gameObject);
            }
            _gameObject.transform.SetParent(null);
            _gameObject.destroyed = true;
            foreach (Component _component in _gameObject.components)
            {
                _component.destroyed = true;
            }
            objects.Remove(_gameObject);
        }

        /// <summary>
        /// Sends the message to each awake, enabled and active behaviour in creation order: Start to
        /// those not started yet, the others to those started.
        /// </summary>
        static void Each(string _message, bool _starting = false)
        {
            foreach (MonoBehaviour _behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (_behaviour.awoken && _behaviour.enabled && !_behaviour.destroyed && _behaviour.gameObject.activeInHierarchy && _behaviour.started != _starting)
                {
                    _behaviour.started = true;
                    Send(_behaviour, _message);
                }
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter or OnCollisionEnter for each pair of colliders, one of them on an object
        /// with a Rigidbody, that overlaps now and did not the step before.
        /// </summary>
        static void Physics()
        {
            Collider[] _colliders = Object.FindObjectsOfType<Collider>();
            HashSet<(Collider, Collider)> _now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < _colliders.Length; i++)
            {
                for (int j = i + 1; j < _colliders.Length; j++)
                {
                    Collider _a = _colliders[i], _b = _colliders[j];
                    if ((_a.GetComponent<Rigidbody>() == null && _b.GetComponent<Rigidbody>() == null) || !_a.Overlaps(_b))
                    {
                        continue;
                    }
                    _now.Add((_a, _b));
                    if (contacts.Contains((_a, _b)))
                    {
                        continue;
                    }
                    if (_a.isTrigger || _b.isTrigger)
                    {
                        SendAll(_a.gameObject, "OnTriggerEnter", _b);
                        SendAll(_b.gameObject, "OnTriggerEnter", _a);
                    }
                    else
                    {
                        SendAll(_a.gameObject, "OnCollisionEnter", new Collision { collider = _b });
                        SendAll(_b.gameObject, "OnCollisionEnter", new Collision { collider = _a });
                    }
                }
            }
            contacts = _now;
        }

        static void SendAll(GameObject _gameObject, string _message, object _argument)
        {
            foreach (MonoBehaviour _behaviour in _gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(_behaviour, _message, _argument);
            }
        }

        // Messages are found by name, private ones too; an exception is logged and the frame goes on.
        static void Send(MonoBehaviour _behaviour, string _message, object _argument = null)
        {
            (Type, string) _key = (_behaviour.GetType(), _message);
            if (!messages.TryGetValue(_key, out MethodInfo _method))
            {
                messages[_key] = _method = _key.Item1.GetMethod(_message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (_method != null)
            {
                Run(() => _method.Invoke(_behaviour, _method.GetParameters().Length == 0 ? null : new[] { _argument }));
            }
        }

        static bool Run(Func<object> _call)
        {
            try
            {
                return _call() is bool _more && _more;
            }
            catch (TargetInvocationException _exception)
            {
                Console.WriteLine(_exception.InnerException);
                return false;
            }
            catch (Exception _exception)
            {
                Console.WriteLine(_exception);
                return false;
            }
        }
    }
}
