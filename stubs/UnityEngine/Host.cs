// Stand-in for the Unity engine: the player's side of it, which the host program drives. It holds
// the scene and the level builders, and runs one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float time;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        // This frame's mouse click, in GUI pixels from the top left.
        public static Vector3? click;
        internal static readonly List<Call> invokes = new List<Call>();
        internal static string pendingLevel;

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Awake waits for the next Frame here; Unity calls it as soon as the component is
            // added or instantiated.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Send("Update");
            }
            foreach (Call call in invokes.Where(c => c.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (!call.target.gameObject.destroyed)
                {
                    call.target.Send(call.method);
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                // Called once a frame here; Unity calls OnGUI several times a frame, once per GUI
                // event.
                behaviour.Send("OnGUI");
            }
            Input.inputString = "";
            click = null;
            objects.RemoveAll(o => o.destroyed);
            if (pendingLevel != null)
            {
                objects.Clear();
                invokes.Clear();
                Application.loadedLevelName = pendingLevel;
                pendingLevel = null;
                levels[Application.loadedLevelName]();
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }
    }
}
