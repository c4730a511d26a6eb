// Plain stand-in for the Unity engine (not Unity): the host side that Unity itself does.
// The build list and scene loading, the frame, prefabs and Instantiate, triggers and the keyboard.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        static readonly Dictionary<string, Action> buildList = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<(Object obj, double due)> timedDestroys = new List<(Object, double)>();
        static readonly List<Object> endOfFrame = new List<Object>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static string pendingScene;
        static double time;
        internal static bool loading;

        // The build list: a scene is its builder, which creates the objects and sets their fields.
        public static void AddScene(string name, Action build)
        {
            buildList[name] = build;
        }

        // A prefab is kept out of the scene: no Awake, Start or Update, not found, no physics.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, true);
        }

        internal static void LoadScene(string name)
        {
            if (buildList.ContainsKey(name))
            {
                pendingScene = name;
            }
            else
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            }
        }

        // One frame of dt seconds with these keys held.
        public static void Frame(float dt, params KeyCode[] keys)
        {
            Time.deltaTime = dt;
            AudioSettings.dspTime += dt;
            time += dt;
            Input.down.Clear();
            Input.down.UnionWith(keys.Where(k => !Input.held.Contains(k)));
            Input.held.Clear();
            Input.held.UnionWith(keys);

            var objects = scene.ToList();
            foreach (var b in Behaviours(objects))
            {
                if (!b.started && b.enabled && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // Triggers are checked once per Frame call, whatever dt is; Unity steps physics on its
            // fixed timestep, which can run zero or several times in one frame.
            Triggers();
            foreach (var b in Behaviours(objects))
            {
                if (b.started && b.enabled && Live(b))
                {
                    Call(b, "Update");
                }
            }
            invokes.RemoveAll(i => i.target.destroyed);
            foreach (var i in invokes.ToList())
            {
                if (time >= i.due)
                {
                    i.due += i.rate;
                    Call(i.target, i.method);
                }
            }
            endOfFrame.AddRange(timedDestroys.Where(d => time >= d.due).Select(d => d.obj));
            timedDestroys.RemoveAll(d => time >= d.due);
            foreach (var obj in endOfFrame)
            {
                Remove(obj);
            }
            endOfFrame.Clear();
            if (pendingScene != null)
            {
                Load();
            }
        }

        // Every scene object is destroyed, the builder runs, then the active objects awake.
        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var o in scene.ToList())
            {
                Remove(o);
            }
            invokes.Clear();
            timedDestroys.Clear();
            touching.Clear();
            loading = true;
            buildList[name]();
            loading = false;
            foreach (var o in scene.ToList())
            {
                if (o.activeSelf)
                {
                    // Only Awake is called here; Unity also calls OnEnable on enabled scripts
                    // right after Awake.
                    Awake(o);
                }
            }
        }

        internal static void Awake(GameObject o)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
        }

        // Copies each component with its fields; fields that pointed at the original's own object
        // or components point at the copy's.
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)", true) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            copy.components.Clear();
            var map = new Dictionary<object, object> { [original] = copy };
            foreach (var c in original.components)
            {
                var component = c.Copy();
                map[c] = component;
                copy.components.Add(component);
            }
            foreach (var component in copy.components)
            {
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value != null && map.TryGetValue(value, out object mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                    }
                }
            }
            copy.transform = (Transform)map[original.transform];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.prefab = false;
            scene.Add(copy);
            if (copy.activeSelf)
            {
                // As in Load, no OnEnable follows Awake, unlike Unity's Instantiate.
                Awake(copy);
            }
            return copy;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (t > 0f)
            {
                timedDestroys.Add((obj, time + t));
            }
            else
            {
                endOfFrame.Add(obj);
            }
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject o)
            {
                scene.Remove(o);
                o.components.ForEach(c => c.destroyed = true);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        internal static T Find<T>() where T : Object
        {
            return scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        internal static void InvokeRepeating(MonoBehaviour target, string method, float delay, float rate)
        {
            invokes.Add(new Invoke { target = target, method = method, due = time + delay, rate = rate });
        }

        internal static IEnumerable<Collider2D> Colliders()
        {
            return scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled);
        }

        // Pairs of colliders on different objects that begin to overlap get OnTriggerEnter2D on both
        // objects' scripts; pairs that stop, or whose collider is off or gone, get OnTriggerExit2D.
        static void Triggers()
        {
            // Any two enabled colliders on different active objects trigger here; Unity sends
            // OnTriggerEnter2D only when at least one of the colliders is a trigger and a
            // Rigidbody2D is involved.
            var colliders = Colliders().ToList();
            var boxes = colliders.Select(c => c.Box()).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Sweep along x: only boxes that start before this one ends can meet it.
            var order = Enumerable.Range(0, boxes.Length).OrderBy(i => boxes[i].minX).ToArray();
            for (int a = 0; a < order.Length; a++)
            {
                int i = order[a];
                for (int b = a + 1; b < order.Length && boxes[order[b]].minX < boxes[i].maxX; b++)
                {
                    int j = order[b];
                    if (boxes[i].minY < boxes[j].maxY && boxes[j].minY < boxes[i].maxY && colliders[i].gameObject != colliders[j].gameObject)
                    {
                        now.Add(i < j ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
                    }
                }
            }
            var before = touching;
            touching = now;
            foreach (var pair in before.Where(p => !now.Contains(p)))
            {
                Tell(pair.Item1, pair.Item2, "OnTriggerExit2D");
            }
            foreach (var pair in now.Where(p => !before.Contains(p)))
            {
                Tell(pair.Item1, pair.Item2, "OnTriggerEnter2D");
            }
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (!self.gameObject.destroyed && self.gameObject.activeSelf)
                {
                    foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    {
                        Call(script, message, other);
                    }
                }
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> objects)
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeSelf;
        }

        // Unity finds a script's messages by name, private ones too.
        static void Call(MonoBehaviour target, string method, params object[] args)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo info))
            {
                methods[key] = info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            info?.Invoke(target, args.Length == 0 ? null : args);
        }
    }
}
