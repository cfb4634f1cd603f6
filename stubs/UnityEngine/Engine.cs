// Stand-in for the Unity engine: the scene, the frame loop and the host's part (scene builders,
// prefabs, quitting). Engine.Frame is the stand-in's own call, not Unity's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The host's builder for each build index.
        public static Action[] scenes;
        public static int scene = -1;
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroy = new List<Object>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static int? pending;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new();
        static HashSet<(Collider, Collider)> touching = new();
        static double time;

        // Destroys every scene object and runs the builder for that build index.
        public static void Load(int index)
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            touching.Clear();
            pending = null;
            scene = index;
            scenes[index]();
        }

        // Makes a prefab: out of the scene, only copied by Instantiate; with a name, Resources finds it.
        public static void Asset(GameObject prefab, string resource = null)
        {
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) Asset(child.gameObject);
            if (resource != null) resources[resource] = prefab;
        }

        // Runs one frame of the given length.
        public static void Frame(float length)
        {
            Time.deltaTime = length;
            time += length;
            foreach (var b in Active<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start", null);
            }
            Triggers();
            foreach (var b in Active<MonoBehaviour>()) Send(b, "Update", null);
            foreach (var r in routines.ToList())
                if (!r.owner) routines.Remove(r);
                else if (time >= r.at - 1e-6)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            foreach (var o in destroy) Kill(o);
            destroy.Clear();
            Input.last = Input.keys;
            Input.keys = new HashSet<KeyCode>();
            Input.rightButton = false;
            if (pending is int index) Load(index);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        // The components of active scene objects (a destroyed one has left its object's list).
        internal static List<T> Active<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

        static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is not GameObject g) return;
            objects.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
            foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
        }

        // Boxes of different objects, at least one a trigger, that overlap.
        static void Triggers()
        {
            var all = Active<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && (all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
            foreach (var p in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2)) Send(p, "OnTriggerExit");
            foreach (var p in now)
            {
                if (!touching.Contains(p)) Send(p, "OnTriggerEnter");
                Send(p, "OnTriggerStay");
            }
            touching = now;
        }

        static void Send((Collider, Collider) pair, string message)
        {
            foreach (var b in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, message, pair.Item2);
            foreach (var b in pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, message, pair.Item1);
        }

        // Messages are found by name, public or private, with a Collider or with no parameter.
        static void Send(MonoBehaviour b, string message, Collider other)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { other });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
