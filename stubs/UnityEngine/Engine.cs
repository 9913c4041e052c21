// Stand-in for the Unity engine, which is not on these machines: only the members that the game's
// scripts, the example and the tests call. Engine, Input.keys, Application.quit and
// SceneManager.loaded are the stand-in's own, for the host that builds and runs a level.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The scene's live objects and the frame loop that Unity would run over them.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>
        /// Empties the scene, the keys and the run's end, for a new level.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            touching.Clear();
            Input.keys.Clear();
            Input.last.Clear();
            SceneManager.loaded = -1;
            Application.quit = false;
        }

        /// <summary>
        /// One frame: Start for behaviours not yet started, Update, motion, trigger events, then
        /// the objects passed to Destroy leave.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            foreach (var b in All<Behaviour>().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var b in All<Behaviour>().Where(b => b.enabled))
            {
                Call(b, "Update", null);
            }
            foreach (var rb in All<Rigidbody2D>())
            {
                rb.velocity = (rb.velocity + rb.force * (dt / rb.mass)) * Math.Max(0, 1 - rb.drag * dt);
                rb.force = new Vector2(0, 0);
                rb.transform.position += (Vector3)rb.velocity * dt;
            }
            Triggers();
            objects.RemoveAll(doomed.Contains);
            doomed.Clear();
            Input.last = new HashSet<KeyCode>(Input.keys);
        }

        internal static List<T> All<T>() => objects.SelectMany(g => g.components).OfType<T>().ToList();

        static void Triggers()
        {
            var boxes = All<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                        && Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && Math.Abs(d.y) < (a.size.y + b.size.y) / 2)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach (var p in now.Where(p => !touching.Contains(p)))
            {
                Touch(p, "OnTriggerEnter2D");
            }
            foreach (var p in now)
            {
                Touch(p, "OnTriggerStay2D");
            }
            foreach (var p in touching.Where(p => !now.Contains(p) && objects.Contains(p.Item1.gameObject) && objects.Contains(p.Item2.gameObject)))
            {
                Touch(p, "OnTriggerExit2D");
            }
            touching = now;
        }

        static void Touch((BoxCollider2D a, BoxCollider2D b) p, string method)
        {
            Send(new[] { p.a.gameObject }, method, p.b);
            Send(new[] { p.b.gameObject }, method, p.a);
        }

        /// <summary>
        /// SendMessage: a message that no component receives is logged as an error, not thrown.
        /// </summary>
        internal static void Message(IEnumerable<GameObject> targets, string method, object value)
        {
            if (!Send(targets, method, value))
            {
                Console.Error.WriteLine("SendMessage " + method + " has no receiver!");
            }
        }

        /// <summary>
        /// Calls the named method, private ones too, on every component of each object, disabled
        /// ones included; false when none has it.
        /// </summary>
        static bool Send(IEnumerable<GameObject> targets, string method, object value)
        {
            bool got = false;
            foreach (var c in targets.SelectMany(g => g.components).ToList())
            {
                got |= Call(c, method, value);
            }
            return got;
        }

        static bool Call(Component c, string method, object value)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            return m != null;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        W, A, S, D, E, Space, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        /// <summary>
        /// The keys the host holds this frame; last frame's are kept for GetKeyDown.
        /// </summary>
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> last = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode k) => keys.Contains(k);

        public static bool GetKeyDown(KeyCode k) => keys.Contains(k) && !last.Contains(k);

        public static float GetAxis(string axis) => axis == "Horizontal"
            ? Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow)
            : Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow);

        static float Axis(KeyCode p, KeyCode p2, KeyCode n, KeyCode n2) => (GetKey(p) || GetKey(p2) ? 1 : 0) - (GetKey(n) || GetKey(n2) ? 1 : 0);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Whether a query finds the colliders that hold its start point; true, as by default.
        /// </summary>
        public static bool queriesStartInColliders = true;

        /// <summary>
        /// The nearest collider, triggers included as by default, that the segment crosses; one
        /// holding start is nearest.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (var b in Engine.All<BoxCollider2D>())
            {
                float lo = 0, hi = 1, inLo = 0, inHi = 1;
                Clip(start.x, end.x, b.transform.position.x, b.size.x, ref lo, ref hi);
                Clip(start.y, end.y, b.transform.position.y, b.size.y, ref lo, ref hi);
                Clip(start.x, start.x, b.transform.position.x, b.size.x, ref inLo, ref inHi);
                Clip(start.y, start.y, b.transform.position.y, b.size.y, ref inLo, ref inHi);
                if (lo <= hi && lo < best && (queriesStartInColliders || inLo > inHi))
                {
                    best = lo;
                    hit.collider = b;
                }
            }
            return hit;
        }

        // Narrows lo..hi, the part of the segment from 0 to 1, to where it lies inside the box on
        // one axis.
        static void Clip(float s, float e, float center, float size, ref float lo, ref float hi)
        {
            float min = center - size / 2, max = center + size / 2;
            if (s == e)
            {
                if (s < min || s > max)
                {
                    hi = -1;
                }
                return;
            }
            float t1 = (min - s) / (e - s), t2 = (max - s) / (e - s);
            lo = Math.Max(lo, Math.Min(t1, t2));
            hi = Math.Min(hi, Math.Max(t1, t2));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing: there is no renderer.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    public static class Application
    {
        public static bool quit;

        public static void Quit()
        {
            quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scenes are not here: loading one records its index, where the host ends the run.
    /// </summary>
    public static class SceneManager
    {
        public static int loaded = -1;

        public static void LoadScene(int index)
        {
            loaded = index;
        }
    }
}
