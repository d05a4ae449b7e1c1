// Stand-in for the Unity engine (not rebuilt): the scene list, the frame loop and the level table
// that the host drives, with the static services the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        // Builders of the levels by name: scenes themselves are not written.
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

        // One frame: Awake and OnEnable, Start, Update, then OnGUI; each pass over a copy of the scene.
        public static void RunFrame()
        {
            foreach (MonoBehaviour b in Pass(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
                b.Call("OnEnable");
            }
            foreach (MonoBehaviour b in Pass(b => b.awoken && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in Pass(b => b.started)) b.Call("Update");
            foreach (MonoBehaviour b in Pass(b => b.started)) b.Call("OnGUI");
            Input.Clear();
        }

        private static IEnumerable<MonoBehaviour> Pass(Func<MonoBehaviour, bool> due)
        {
            return scene.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>().ToList())
                .Where(b => b.gameObject.activeInHierarchy && due(b));
        }

        internal static void Load(string name)
        {
            foreach (MonoBehaviour b in Pass(b => b.awoken)) b.Call("OnDestroy");
            scene.Clear();
            Application.loadedLevelName = name;
            Action build;
            if (levels.TryGetValue(name, out build)) build();
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) { Engine.Load(name); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Engine.Load(name);
            return new AsyncOperation();
        }

        // There is no browser: prints the URL it would open.
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void LogWarning(object message) { Console.WriteLine(message); }
    }

    // Plain state that the host sets for the coming frame; RunFrame clears it after.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly bool[] mouseButtonDown = new bool[3], mouseButton = new bool[3], mouseButtonUp = new bool[3];
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetMouseButtonDown(int button) { return mouseButtonDown[button]; }
        public static bool GetMouseButton(int button) { return mouseButton[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseButtonUp[button]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        internal static void Clear()
        {
            Array.Clear(mouseButtonDown);
            Array.Clear(mouseButton);
            Array.Clear(mouseButtonUp);
            keysDown.Clear();
            axes.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Screen
    {
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            return layerName == "Default" ? 0 : layerName == "Highlight" ? 8 : -1;
        }
    }

    public class Camera : Component
    {
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.Find("Main Camera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        // Orthographic, looking along +z: 100 pixels to a world unit from the screen's centre.
        public Ray ScreenPointToRay(Vector3 point)
        {
            Vector3 offset = new Vector3((point.x - Screen.width / 2) / 100f, (point.y - Screen.height / 2) / 100f, 0);
            return new Ray(transform.position + offset, new Vector3(0, 0, 1));
        }
    }

    public static class Physics
    {
        // The one surface is the plane z = 0 on which the sprites lie.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float distance = ray.direction.z == 0 ? -1 : -ray.origin.z / ray.direction.z;
            if (distance <= 0) return false;
            hitInfo.point = ray.origin + ray.direction * distance;
            hitInfo.normal = new Vector3(0, 0, ray.direction.z > 0 ? -1 : 1);
            return true;
        }
    }

    public static class GUI
    {
        // There is no renderer: draws nothing.
        public static void DrawTexture(Rect position, Texture image) { }
    }
}
