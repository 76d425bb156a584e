// Stand-in for the Unity player loop: not Unity. Host is the one class here that Unity does not
// have: the host (example/, tests) calls Frame to run a frame, and reads Asked for what the scripts
// asked of the device (scene loads, vibration, URLs, ads), which is printed and kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        class Routine { public IEnumerator body; public MonoBehaviour owner; public double due; public int frame; }
        static readonly List<Routine> routines = new List<Routine>();
        internal static double now;
        internal static int frameCount;
        internal static List<KeyCode> keysDown = new List<KeyCode>();
        public static readonly List<string> Asked = new List<string>();

        // Runs one frame of the given length: Awake for objects active from the start, Start before a
        // script's first Update, Update, then the coroutines whose wait has passed in scaled time.
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            keysDown = new List<KeyCode>(keys);
            foreach (GameObject g in GameObject.all.ToArray()) if (g.activeInHierarchy) Awaken(g);
            foreach (MonoBehaviour m in Live())
                if (!m.startDone) { m.startDone = true; Call(m, "Start", null); }
            foreach (MonoBehaviour m in Live())
                if (m.startDone && m.gameObject.activeInHierarchy && m.enabled) Call(m, "Update", null);
            foreach (Routine r in routines.ToArray())
                if (r.frame < frameCount && r.due <= now) { routines.Remove(r); Resume(r.body, r.owner); }
            keysDown.Clear();
        }

        // Runs frames of 1/30 s for the given time, unscaled.
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 30); i++) Frame(1f / 30);
        }

        // Forgets the scene and what was asked, as a scene load does; PlayerPrefs stay, as in Unity.
        public static void Reset()
        {
            GameObject.all.Clear();
            routines.Clear();
            Asked.Clear();
            Time.timeScale = 1;
        }

        public static void Ask(string what)
        {
            Console.WriteLine("[device] " + what);
            Asked.Add(what);
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.all.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour m && m.enabled && m.awakeDone) live.Add(m);
            return live;
        }

        internal static void Awaken(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour m && !m.awakeDone) { m.awakeDone = true; Call(m, "Awake", null); }
            for (int i = 0; i < g.transform.childCount; i++)
                if (g.transform.GetChild(i).gameObject.activeSelf) Awaken(g.transform.GetChild(i).gameObject);
        }

        internal static void Resume(IEnumerator body, MonoBehaviour owner)
        {
            if (!body.MoveNext()) return;
            WaitForSeconds wait = body.Current as WaitForSeconds;
            routines.Add(new Routine { body = body, owner = owner, due = now + (wait == null ? 0 : wait.seconds), frame = frameCount });
        }

        internal static void Stop(MonoBehaviour owner)
        {
            routines.RemoveAll(r => r.owner == owner);
        }

        internal static object Call(Component c, string methodName, object value)
        {
            MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }
}
