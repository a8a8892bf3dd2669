// Stand-in for the Unity engine's own part, driven by the host: scenes built in code, frames of a
// fixed step that run the due Invokes, coroutines and tweens and then Update, and a text drawing of
// the active objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int activeScene;
        internal static int pendingScene = -1;
        private static List<Routine> routines = new List<Routine>();

        private class Routine
        {
            public Object owner;
            public IEnumerator body;
            public double due;
        }

        public static void Register(int buildIndex, Action createObjects)
        {
            scenes[buildIndex] = createObjects;
        }

        /// <summary>
        /// Starts afresh in the given scene: every object, wait and the clock go; PlayerPrefs stay.
        /// </summary>
        public static void Start(int buildIndex)
        {
            foreach (GameObject go in objects)
            {
                go.keep = false;
            }
            routines.Clear();
            Time.now = 0;
            Time.timeScale = 1;
            Input.inputString = "";
            pendingScene = buildIndex;
            Frame();
        }

        public static void Frame()
        {
            if (pendingScene >= 0)
            {
                LoadPending();
            }
            Time.frameCount++;
            Time.now += step * Time.timeScale;
            routines.RemoveAll(delegate(Routine r) { return r.owner.destroyed; });
            // Due coroutines and Invokes resume here, before Update. Unity resumes them after
            // Update in the same frame, so a routine here sees a value set in Update one frame
            // later.
            foreach (Routine r in routines.ToArray())
            {
                if (r.due <= Time.now + 1e-6 && !r.owner.destroyed)
                {
                    routines.Remove(r);
                    Resume(r);
                }
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                    {
                        Call(b, "Update");
                    }
                }
            }
        }

        private static void LoadPending()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && !go.keep && go.transform.parent == null)
                {
                    Object.Destroy(go);
                }
            }
            activeScene = index;
            Console.WriteLine("scene " + index + " loaded");
            int first = objects.Count;
            scenes[index]();
            List<MonoBehaviour> created = new List<MonoBehaviour>();
            for (int i = first; i < objects.Count; i++)
            {
                created.AddRange(objects[i].GetComponents<MonoBehaviour>());
            }
            // Awake and Start are called on every created script, including those on inactive
            // objects, while Unity calls neither until the object is active. All Awakes run before
            // any Start, as in Unity for objects loaded together.
            foreach (string method in new string[] { "Awake", "Start" })
            {
                foreach (MonoBehaviour b in created)
                {
                    if (!b.destroyed)
                    {
                        Call(b, method);
                    }
                }
            }
        }

        internal static void StartCoroutine(Object owner, IEnumerator body)
        {
            Routine r = new Routine();
            r.owner = owner;
            r.body = body;
            Resume(r);
        }

        private static void Resume(Routine r)
        {
            bool more = false;
            Guard(delegate { more = r.body.MoveNext(); });
            if (more)
            {
                // Only WaitForSeconds delays a routine. Any other yielded value, a nested
                // IEnumerator included, waits one frame here, whereas Unity runs a yielded
                // IEnumerator to its end first.
                WaitForSeconds wait = r.body.Current as WaitForSeconds;
                r.due = Time.now + (wait == null ? 0 : wait.seconds);
                routines.Add(r);
            }
        }

        internal static void Call(object target, string method)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                Guard(delegate { m.Invoke(target, null); });
            }
        }

        // As Unity's console does, an exception in a script is printed and the loop goes on.
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine("error: " + cause.GetType().Name + ": " + cause.Message);
            }
        }

        public static void Draw()
        {
            foreach (GameObject go in objects)
            {
                if (go.transform.parent == null)
                {
                    Draw(go, "");
                }
            }
            foreach (KeyValuePair<string, int> pref in PlayerPrefs.values)
            {
                Console.WriteLine(pref.Key + " = " + pref.Value);
            }
        }

        private static void Draw(GameObject go, string indent)
        {
            if (!go.activeSelf)
            {
                return;
            }
            string line = indent + go.name + " " + go.transform.position;
            if (!go.transform.eulerAngles.Equals(new Vector3()))
            {
                line += " rotation " + go.transform.eulerAngles;
            }
            Text text = go.GetComponent<Text>();
            if (text != null)
            {
                line += " \"" + text.text + "\"" + (text.fontStyle == FontStyle.Italic ? " italic" : "") + (text.color.a < 1 ? " faded" : "");
            }
            Image image = go.GetComponent<Image>();
            if (image != null)
            {
                line += " sprite " + (image.sprite == null ? "none" : image.sprite.name);
            }
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null)
            {
                line += " volume " + audio.volume;
            }
            Console.WriteLine(line);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Draw(go.transform.GetChild(i).gameObject, indent + "  ");
            }
        }
    }
}
