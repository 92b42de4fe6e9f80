// The host side of the engine stand-in: what the Unity player and editor would do. It registers
// scene builders by build index and resources by path, loads a scene, steps frames on the
// simulated clock, clicks a Button and types into an InputField as the event system would, quits,
// and resets everything between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace StandIns
{
    public static class Host
    {
        public static float FrameTime = 1f / 30f;
        private static readonly List<string> log = new List<string>();
        private static Dictionary<FieldInfo, object> initialStatics;

        public static bool QuitRequested { get; private set; }
        public static Action<string> Echo;

        public static string DataPath
        {
            get { return Application.persistentDataPath; }
            set { Application.persistentDataPath = value; PlayerPrefs.Forget(); }
        }

        public static string StreamingAssetsPath
        {
            set { Application.streamingAssetsPath = value; }
        }

        public static bool InternetReachable
        {
            set { Application.internetReachability = value ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static void Scene(int buildIndex, Action build)
        {
            World.scenes[buildIndex] = build;
        }

        public static void Resource(string path, UnityEngine.Object asset)
        {
            Resources.registered[path] = asset;
        }

        // Marks a GameObject and its children as a prefab asset: no messages, not found by Find.
        public static GameObject Prefab(GameObject go)
        {
            go.isAsset = true;
            return go;
        }

        public static void LoadScene(int buildIndex)
        {
            World.LoadScene(buildIndex);
        }

        public static void Step(float seconds)
        {
            World.Step(seconds);
        }

        // Runs frames for the given seconds.
        public static void Wait(float seconds)
        {
            for (float t = 0f; t < seconds - 1e-4f && !QuitRequested; t += FrameTime)
            {
                World.Step(FrameTime);
            }
        }

        public static string Click(string name)
        {
            World.RunStarts();
            GameObject go = GameObject.Find(name) ?? FindIndexed(name);
            if (go == null) return "no active object named " + name;
            Button button = go.GetComponent<Button>();
            if (button == null) return name + " has no Button";
            if (!button.enabled) return name + "'s Button is disabled";
            if (!button.interactable) return name + " is not interactable";
            try
            {
                button.onClick.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            World.ProcessDestroys();
            // The work that the click posted to the main thread, as the frames after it would run it.
            World.RunPosted();
            return null;
        }

        // A path as the player shows it, where same-named siblings carry their order:
        // CanvasMenus/PlanShop/PlanList/PlanButton(Clone)[2] (from a root, counted from 0).
        private static GameObject FindIndexed(string path)
        {
            Transform t = null;
            foreach (string part in path.Split('/'))
            {
                int open = part.EndsWith("]") ? part.LastIndexOf('[') : -1;
                string name = open < 0 ? part : part.Substring(0, open);
                int index = open < 0 || !int.TryParse(part.Substring(open + 1, part.Length - open - 2), out int i) ? 0 : i;
                IEnumerable<Transform> level = t == null ? World.objects.Where(g => !g.destroyed && !g.IsAssetTree && g.transform.parent == null).Select(g => g.transform) : t.children;
                t = level.Where(c => c.gameObject.name == name).ElementAtOrDefault(index);
                if (t == null) return null;
            }
            return t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        public static string Slide(string name, float value)
        {
            World.RunStarts();
            GameObject go = GameObject.Find(name);
            Slider slider = go == null ? null : go.GetComponent<Slider>();
            if (slider == null) return "no active slider named " + name;
            if (!slider.interactable) return name + " is not interactable";
            try
            {
                slider.value = value;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // The live objects of the loaded scenes, in creation order.
        public static IEnumerable<GameObject> Objects
        {
            get { return World.objects.Where(go => !go.destroyed && !go.IsAssetTree).ToArray(); }
        }

        public static string Type(string name, string text)
        {
            GameObject go = GameObject.Find(name);
            InputField field = go == null ? null : go.GetComponent<InputField>();
            if (field == null) return "no active input field named " + name;
            field.text = text;
            return null;
        }

        public static void SetTouches(params Touch[] touches)
        {
            Input.touches = touches;
        }

        // OnApplicationQuit on every behaviour, then the player ends.
        public static void Quit()
        {
            foreach (MonoBehaviour b in World.behaviours.ToArray())
            {
                if (b.awoken && !b.destroyed) World.Call(b, "OnApplicationQuit");
            }
            QuitRequested = true;
        }

        internal static void Write(string line)
        {
            lock (log)
            {
                log.Add(line);
            }
            Echo?.Invoke(line);
        }

        public static List<string> TakeLog()
        {
            lock (log)
            {
                List<string> lines = new List<string>(log);
                log.Clear();
                return lines;
            }
        }

        // Everything back to a new start of the player: objects, scenes, resources, the clock and
        // the game's own static fields; with services, the Firebase and store stand-ins too.
        public static void Reset(bool services = true)
        {
            if (initialStatics == null) initialStatics = GameStatics().ToDictionary(f => f, f => f.GetValue(null));
            foreach (GameObject go in World.objects.ToArray())
            {
                World.DestroyNow(go);
            }
            World.Reset();
            foreach (KeyValuePair<FieldInfo, object> pair in initialStatics)
            {
                pair.Key.SetValue(null, pair.Value);
            }
            Resources.registered.Clear();
            PlayerPrefs.Forget();
            UnityEngine.Random.rng = new System.Random(1);
            Input.touches = new Touch[0];
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            QuitRequested = false;
            TakeLog();
            Firebase.FirebaseApp.Restart();
            if (!services) return;
            Firebase.FirebaseApp.Reset();
            UnityEngine.Purchasing.StandInStore.Reset();
        }

        private static IEnumerable<FieldInfo> GameStatics()
        {
            // The game's assembly may not be loaded yet at the first reset: load what the
            // assemblies using the stand-ins reference, so that its statics are taken too.
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == "Stubs")).ToArray())
            {
                foreach (AssemblyName r in a.GetReferencedAssemblies())
                {
                    Assembly.Load(r);
                }
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!a.GetReferencedAssemblies().Any(r => r.Name == "Stubs")) continue;
                foreach (System.Type t in a.GetTypes())
                {
                    if (!typeof(UnityEngine.Object).IsAssignableFrom(t) || t.ContainsGenericParameters) continue;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsInitOnly && !f.IsLiteral) yield return f;
                    }
                }
            }
        }
    }
}
