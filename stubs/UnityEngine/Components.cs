// Stand-in for the game engine (which cannot be had here): its built-in components and assets, with
// only the members the scripts call. Nothing is drawn or heard: what the engine would show or play
// is printed as one line. Textures, clips, materials and skins are blank placeholders with a name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { public Texture(string name) : base(name) { } }
    public class AudioClip : Object { public AudioClip(string name) : base(name) { } }
    public class GUISkin : Object { public GUISkin(string name) : base(name) { } }

    public class Material : Object
    {
        public Material(string name) : base(name) { }

        public Texture mainTexture { set => Engine.Print($"[texture] {name} {value?.name}"); }
    }

    public class Renderer : Component
    {
        Material _material;

        public Material material => _material ??= new Material(gameObject.name);
    }

    public static class RenderSettings
    {
        static Material _skybox;

        public static Material skybox
        {
            get => _skybox;
            set { _skybox = value; Engine.Print("[skybox] " + value?.name); }
        }
    }

    public class Halo : Behaviour { }

    public class GUIText : Behaviour { public string text = ""; }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class Animation : Behaviour
    {
        string playing;

        // Printed only when the animation starts, changes or stops.
        public void Play() => Play("default");

        public void Play(string animation)
        {
            if (playing != animation) Engine.Print($"[anim] {name} play {animation}");
            playing = animation;
        }

        public void Stop()
        {
            if (playing != null) Engine.Print($"[anim] {name} stop");
            playing = null;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip, float volumeScale) =>
            Engine.Print($"[sound] {name} {clip?.name} {Engine.Format(volumeScale)}");
    }

    public enum FFTWindow { Hamming }

    public static class AudioListener
    {
        public static float volume = 1;

        // The placeholder clips are blank, so the spectrum is silence.
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) => new float[numSamples];
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>
        /// This stub does not check whether the Camera is enabled, unlike Unity, whose Camera.main
        /// returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // A top-down camera: one screen unit is one world unit, screen y is world z.
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, 1000, position.y), Vector3.down);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Kept on the body; nothing is simulated.
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
    }

    // A box: the object's position plus or minus half its scale.
    public class Collider : Component
    {
        public bool isTrigger;

        internal float Min(int axis) => At(transform.position, axis) - At(transform.localScale, axis) / 2;
        internal float Max(int axis) => At(transform.position, axis) + At(transform.localScale, axis) / 2;
        internal static float At(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public readonly Rigidbody rigidbody;

        internal Collision(Collider other)
        {
            gameObject = other.gameObject;
            rigidbody = other.GetComponent<Rigidbody>();
        }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Active() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().ToList();

        // Each body against every other collider; a strict overlap that is new this frame is a hit.
        internal static void Step()
        {
            var all = Active();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in all.Where(c => c.GetComponent<Rigidbody>() != null))
                foreach (var b in all.Where(b => b.gameObject != a.gameObject && !now.Contains((b, a))))
                    if (Enumerable.Range(0, 3).All(i => a.Min(i) < b.Max(i) && b.Min(i) < a.Max(i)))
                        now.Add((a, b));
            var before = touching;
            touching = now;
            foreach (var (a, b) in now)
                if (!before.Contains((a, b)) && !before.Contains((b, a)))
                    Collide(a, b);
        }

        static void Collide(Collider a, Collider b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Engine.Send(a.gameObject, "OnTriggerEnter", b, false);
                Engine.Send(b.gameObject, "OnTriggerEnter", a, false);
            }
            else
            {
                Engine.Send(a.gameObject, "OnCollisionEnter", new Collision(b), false);
                Engine.Send(b.gameObject, "OnCollisionEnter", new Collision(a), false);
            }
        }

        // The nearest active collider the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (var c in Active())
            {
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float o = Collider.At(ray.origin, i), d = Collider.At(ray.direction, i);
                    if (d == 0)
                    {
                        if (o < c.Min(i) || o > c.Max(i)) far = -1;
                        continue;
                    }
                    float t1 = (c.Min(i) - o) / d, t2 = (c.Max(i) - o) / d;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
