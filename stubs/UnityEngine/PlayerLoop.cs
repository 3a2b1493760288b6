// Stand-in for the game engine: the player loop, which the host runs one frame at a time.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>One frame is 0.02 s of music.</summary>
        const float FrameSeconds = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit { get; internal set; }

        /// <summary>Empties the scene and sets input, time, cursor and quitting as at launch.</summary>
        public static void Reset()
        {
            objects.Clear();
            started.Clear();
            // Twice, so that no key is held now or was held the frame before.
            Input.BeginFrame(new KeyCode[0], 0, 0, 0);
            Input.BeginFrame(new KeyCode[0], 0, 0, 0);
            Event.current = null;
            Time.timeScale = 1;
            Cursor.visible = true;
            quit = false;
        }

        /// <summary>
        /// Start once before a behaviour's first frame, then FixedUpdate while time runs, Update,
        /// LateUpdate, OnGUI once for each key that went down, and the music moves on.
        /// </summary>
        public static void RunFrame(IEnumerable<KeyCode> held, float mouseX, float mouseY, float scrollWheel)
        {
            List<KeyCode> pressed = Input.BeginFrame(held, mouseX, mouseY, scrollWheel);
            List<Component> components = objects.SelectMany(o => o.components).ToList();
            List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => started.Add(b)).ToList())
            {
                Call(behaviour, "Start");
            }
            if (Time.timeScale > 0)
            {
                behaviours.ForEach(b => Call(b, "FixedUpdate"));
            }
            behaviours.ForEach(b => Call(b, "Update"));
            behaviours.ForEach(b => Call(b, "LateUpdate"));
            foreach (KeyCode key in pressed)
            {
                Event.current = new Event { isKey = true, keyCode = key };
                behaviours.ForEach(b => Call(b, "OnGUI"));
            }
            Event.current = null;
            foreach (AudioSource source in components.OfType<AudioSource>())
            {
                source.Advance(FrameSeconds);
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
