// Stand-in for Unity's components and services other than the object model: Canvas, Animator,
// audio, 2D physics, Input, Resources, WWW, AsyncOperation, SceneManager and the audio mixer.
// Only what the game's scripts call; the host (Host.cs) sets what a scene or the player gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's components and services with recorded or fixed values and no rendering,
    /// sound or real physics engine: calls are stored in fields the host reads, and a small
    /// per-step loop turns hinge motors and sends trigger messages.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
    }

    public class Animator : Behaviour
    {
        // The clip the host gives; its length is what GetCurrentAnimatorClipInfo reports.
        public AnimationClip clip;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string lastTrigger;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        /// <summary>
        /// layerIndex is ignored and one entry always comes back, with a placeholder clip when none
        /// is set, whereas Unity returns the clips playing on that layer, possibly none.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new[] { new AnimatorClipInfo { clip = clip ?? new AnimationClip { name = "clip" } } };
        }
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying;
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // A box the host sizes, centred on the object's world position.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(10f, 10f);
    }

    public class Rigidbody2D : Component
    {
        public float angularVelocity;
        public float angularDrag = 1f;
    }

    public struct JointMotor2D
    {
        public float motorSpeed { get; set; }
        public float maxMotorTorque { get; set; }
    }

    public class HingeJoint2D : Behaviour
    {
        public bool useMotor;
        public JointMotor2D motor;
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return registered.TryGetValue(path, out Object o) ? o : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object o = Load(path);
            if (o is T t) return t;
            return o is GameObject go ? go.GetComponent<T>() : null;
        }

        // Inactive objects and assets too.
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in World.objects.ToArray())
            {
                if (go.destroyed) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                found.AddRange(go.components.Where(type.IsInstanceOfType));
            }
            return found.ToArray();
        }
    }

    // A file path is read at once; an http:// address is a real GET.
    public class WWW : IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        private volatile bool done;
        private Task download;

        public string text { get; private set; }
        public string error { get; private set; }

        // Nothing is held beyond the text, so there is nothing to release.
        public void Dispose()
        {
        }

        // The player's frames run faster than the clock, so a download is awaited when asked.
        public bool isDone
        {
            // Unlike Unity, where isDone only reports progress and never blocks, reading it here
            // waits up to six seconds for the download.
            get
            {
                download?.Wait(TimeSpan.FromSeconds(6));
                return done;
            }
        }

        public WWW(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                download = Task.Run(async () =>
                {
                    try
                    {
                        text = await client.GetStringAsync(url);
                    }
                    catch (Exception e)
                    {
                        error = e.Message;
                        text = "";
                    }
                    done = true;
                });
                return;
            }
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            try
            {
                text = File.ReadAllText(path);
            }
            catch (Exception e)
            {
                error = e.Message;
                text = "";
            }
            done = true;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        internal int sceneIndex;
    }

    internal static class Physics2D
    {
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            touching = new HashSet<(Collider2D, Collider2D)>();
        }

        // Motors drive the bodies, a drag slows the others to exactly 0, then overlaps that begin
        // this step send OnTriggerEnter2D to both sides.
        internal static void Step(float dt)
        {
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in World.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is Rigidbody2D rb) bodies.Add(rb);
                    if (c is Collider2D col && col.enabled) colliders.Add(col);
                }
            }
            foreach (Rigidbody2D rb in bodies)
            {
                HingeJoint2D hinge = rb.GetComponent<HingeJoint2D>();
                if (hinge != null && hinge.enabled && hinge.useMotor)
                {
                    rb.angularVelocity = hinge.motor.motorSpeed;
                }
                else if (rb.angularVelocity != 0f)
                {
                    rb.angularVelocity -= rb.angularVelocity * Math.Min(1f, rb.angularDrag * dt);
                    if (Math.Abs(rb.angularVelocity) < 0.5f) rb.angularVelocity = 0f;
                }
                rb.transform.localAngle += rb.angularVelocity * dt;
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.GetComponentInParent<Rigidbody2D>() == null && b.GetComponentInParent<Rigidbody2D>() == null) continue;
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Each overlapping pair gets OnTriggerEnter2D, as there is no isTrigger flag,
                    // and the boxes ignore rotation and scale; Unity sends trigger messages only
                    // when a collider is a trigger and sends collision messages otherwise.
                    World.Send(a.gameObject, "OnTriggerEnter2D", b);
                    World.Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a.destroyed || b.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return false;
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) * 2f < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2f < a.size.y + b.size.y;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = World.sceneIndex };
        }

        // Over a few frames, then the scene is swapped at the end of a frame.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            World.loads.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// Any name is accepted and true is returned; Unity's AudioMixer returns false for a name
        /// that is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}
