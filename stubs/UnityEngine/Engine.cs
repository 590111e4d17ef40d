// Stand-in for the game engine's player loop, time, input, application, log and camera: not the
// engine. Engine is the part that the example (playing the engine) drives: it builds scenes,
// sets the input for the next frame and runs frames at a fixed step.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        internal static string sceneToLoad;

        /// <summary>Builds the scene of that name; set by the program that plays the engine.</summary>
        public static Action<string> buildScene;
        public static string scene;
        public static bool quit;

        /// <summary>The live objects of the scene, in the order they were made.</summary>
        public static List<GameObject> Objects
        {
            get { return objects.FindAll(go => !go.Dead); }
        }

        /// <summary>Destroys everything, kept objects too, and starts the clock again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Kill(go);
            }
            coroutines.Clear();
            touching.Clear();
            toDestroy.Clear();
            now = 0;
            quit = false;
            sceneToLoad = null;
            Input.Clear();
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.keptOnLoad && go.transform.parent == null)
                {
                    Kill(go);
                }
            }
            scene = name;
            buildScene(name);
        }

        /// <summary>Takes an object out of the scene: a template that only Instantiate uses.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        public static void Hold(string axis, float value)
        {
            Input.axes[axis] = value;
        }

        public static void Submit()
        {
            Input.submit = true;
        }

        /// <summary>A touch for one frame at viewport fractions x, y.</summary>
        public static void Touch(float x, float y)
        {
            Input.mouseHeld = true;
            Input.mousePosition = new Vector3(x * Screen.width, y * Screen.height, 0);
        }

        public static void Frame()
        {
            now += FrameTime;
            // deltaTime is always 1/60 here; Unity measures the real time since the last frame.
            Time.deltaTime = FrameTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in Objects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is MonoBehaviour script)
                        {
                            scripts.Add(script);
                        }
                    }
                }
            }
            // Awake runs here, in the next frame after an object is made; Unity calls it during
            // AddComponent or Instantiate for an active object.
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && Running(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            Triggers();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && Running(script))
                {
                    Call(script, "Update");
                }
            }
            foreach (Coroutine routine in coroutines.ToArray())
            {
                if (routine.owner.Dead)
                {
                    coroutines.Remove(routine);
                }
                else if (now >= routine.resumeAt - 1e-6)
                {
                    Resume(routine);
                }
            }
            foreach (Object obj in toDestroy)
            {
                if (obj is GameObject go)
                {
                    Kill(go);
                }
                else
                {
                    obj.destroyed = true;
                    ((Component)obj).gameObject.components.Remove((Component)obj);
                }
            }
            toDestroy.Clear();
            Input.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        private static bool Running(MonoBehaviour script)
        {
            return !script.Dead && script.enabled && script.gameObject.activeInHierarchy && !toDestroy.Contains(script.gameObject);
        }

        private static void Kill(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Kill(child.gameObject);
            }
        }

        /// <summary>Calls a message by name, public or private; an exception is printed and the
        /// frame goes on.</summary>
        internal static void Call(MonoBehaviour script, string message, params object[] args)
        {
            (Type, string) key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = methods[key] = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(script, message, e.InnerException);
            }
        }

        private static void Report(MonoBehaviour script, string message, Exception e)
        {
            Debug.Log(e.GetType().Name + " in " + script.GetType().Name + "." + message + ": " + e.Message);
        }

        internal static void Resume(Coroutine routine)
        {
            bool more;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Report(routine.owner, "coroutine", e);
                more = false;
            }
            coroutines.Remove(routine);
            if (more)
            {
                WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
                routine.resumeAt = now + (wait != null ? wait.seconds : FrameTime / 2);
                coroutines.Add(routine);
            }
        }

        // A trigger collider that newly overlaps another tells the scripts of both objects.
        private static void Triggers()
        {
            // Unlike Unity, no Rigidbody2D is needed for a trigger to fire, and only
            // OnTriggerEnter2D is sent, never Stay or Exit.
            List<BoxCollider2D> colliders = Colliders();
            HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = 0; colliders[i].isTrigger && j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (i == j || (b.isTrigger && j < i) || !a.Overlaps(b))
                    {
                        continue;
                    }
                    overlapping.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Tell(a.gameObject, b);
                        Tell(b.gameObject, a);
                    }
                }
            }
            touching = overlapping;
        }

        /// <summary>The enabled box colliders of the live, active objects.</summary>
        internal static List<BoxCollider2D> Colliders()
        {
            List<BoxCollider2D> colliders = new List<BoxCollider2D>();
            foreach (GameObject go in Objects)
            {
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (box != null && box.enabled && go.activeInHierarchy)
                {
                    colliders.Add(box);
                }
            }
            return colliders;
        }

        private static void Tell(GameObject go, Collider2D other)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour script)
                {
                    Call(script, "OnTriggerEnter2D", other);
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Return = 13,
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool submit, mouseHeld;

        public static Vector3 mousePosition { get; internal set; }

        internal static void Clear()
        {
            axes.Clear();
            submit = mouseHeld = false;
        }

        public static float GetAxisRaw(string axisName)
        {
            // An axis that was never held gives 0 here; Unity throws for an axis name that is not
            // set up.
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetButtonDown(string buttonName)
        {
            // Only Submit is known here; any other name gives false, whereas Unity throws for a
            // button that is not set up.
            return buttonName == "Submit" && submit;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Return && submit;
        }

        // A touch lasts one frame, so it is pressed and held in that frame.
        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetMouseButton(button);
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = ".";

        public static bool isEditor
        {
            // Always false in this stub; Unity gives true when the game runs in the editor.
            get { return false; }
        }

        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.sceneToLoad = name;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here; in Unity these give the real window's size.
        /// </summary>
        public const int width = 1080;
        public const int height = 1920;
    }

    public class Camera : Behaviour
    {
        /// <summary>The live camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Objects)
                {
                    if (go.CompareTag("MainCamera") && go.GetComponent<Camera>() != null)
                    {
                        return go.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            // This stub divides by the screen size and ignores the camera's viewport rect, which
            // Unity applies.
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }
}
