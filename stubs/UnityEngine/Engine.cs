// A plain stand-in of the Unity engine, not the engine: the frame loop that a program drives in the
// engine's place, the input it feeds, and a dump of the live objects for reading a run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        static Action<int> buildLevel;
        static Collider hovered;

        public static bool running { get { return !Application.quitting; } }

        /// <summary>Starts a run on the level; buildLevel makes the objects of the level it is given.</summary>
        public static void Start(Action<int> buildLevel, int level)
        {
            Engine.buildLevel = buildLevel;
            Application.quitting = false;
            Load(level);
        }

        static void Load(int level)
        {
            foreach (GameObject g in objects) Remove(g, false);
            objects.Clear();
            destroyQueue.Clear();
            Physics.Reset();
            hovered = null;
            // Reseeded with 0 on every level load, so each load draws the same numbers. Unity does
            // not reseed its generator when a level loads.
            Random.generator = new System.Random(0);
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevel = level;
            Application.levelToLoad = -1;
            buildLevel(level);
        }

        public static void MouseMove(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
        public static void MouseButton(int button, bool isDown) { Input.Queue(button, isDown); }
        /// <summary>
        /// The key argument is ignored: every call queues Escape.
        /// </summary>
        public static void KeyPress(KeyCode key) { Input.QueueEscape(); }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is T found && !c.destroyed) yield return found;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>().ToList())
                if (script.enabled && script.started) script.Call(message);
        }

        /// <summary>One frame of the given length.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            Input.NextFrame();
            // Awake is deferred to the first frame in which the object is live. Unity calls it as
            // soon as the object is created or activated.
            foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => !s.awoken).ToList()) { script.awoken = true; script.Call("Awake"); }
            foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => s.enabled && !s.started).ToList()) { script.started = true; script.Call("Start"); }
            MouseMessages();
            Each("Update");
            foreach (Animation animation in Live<Animation>().ToList()) animation.Advance(deltaTime);
            // Physics steps after Update here, while Unity runs its physics step before Update in
            // each frame.
            Physics.Step(deltaTime);
            Each("LateUpdate");
            foreach (Object o in destroyQueue.ToList()) Remove(o, true);
            destroyQueue.Clear();
            if (Application.levelToLoad >= 0 && running) Load(Application.levelToLoad);
        }

        static void MouseMessages()
        {
            Camera camera = Camera.main;
            Collider over = null;
            if (camera && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, Mathf.Infinity, ~(1 << 2))) over = hit.collider;
            if (over != hovered)
            {
                if (hovered) hovered.gameObject.SendMessage("OnMouseExit");
                if (over) over.gameObject.SendMessage("OnMouseEnter");
                hovered = over;
            }
            if (over && Input.GetMouseButtonDown(0)) over.gameObject.SendMessage("OnMouseDown");
        }

        static void Remove(Object o, bool detach)
        {
            o.destroyed = true;
            if (o is Component component) { component.gameObject.components.Remove(component); return; }
            GameObject g = (GameObject)o;
            foreach (Component c in g.components) c.destroyed = true;
            if (!detach) return;
            objects.Remove(g);
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject, true);
            if (!(g.transform.parentTransform is null)) g.transform.parentTransform.children.Remove(g.transform);
        }

        /// <summary>One line per live object: name, position, scale, text, renderer and playing clips.</summary>
        public static string Dump()
        {
            StringBuilder s = new StringBuilder();
            foreach (GameObject g in objects.Where(o => o.activeInHierarchy))
            {
                s.Append(g.name + " at " + g.transform.position + " scale " + g.transform.localScale);
                TextMesh text = g.GetComponent<TextMesh>();
                if (text) s.Append(" text \"" + text.text + "\"");
                Renderer renderer = g.GetComponent<Renderer>();
                if (renderer) s.Append(" renderer " + (renderer.enabled ? "on " : "off ") + renderer.material.color);
                Animation animation = g.GetComponent<Animation>();
                if (animation) foreach (AnimationState state in animation.playing) s.Append(" playing " + state.clip.name + " at " + state.time.ToString("F2"));
                s.AppendLine();
            }
            return s.ToString();
        }
    }
}
