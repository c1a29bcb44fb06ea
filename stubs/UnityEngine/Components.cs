// Stand-in for the Unity engine (UnityEngine): the built-in components and assets the scripts use.
// Plain: nothing is drawn or played, and nothing moves but what a script moves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
        protected Texture(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height) { }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
    }

    public sealed class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }

    public sealed class AudioClip : Object { }

    public sealed class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        /// <summary> The transform's viewport position times the screen size, plus the inset. </summary>
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public sealed class GUIText : Behaviour
    {
        public string text = string.Empty;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary> The first enabled camera on an active object tagged MainCamera. </summary>
        public static Camera main => GameObject.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.camera).FirstOrDefault(c => c && c.enabled);

        /// <summary> An orthographic view: the screen spans twice orthographicSize in height around the camera. </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            return new Ray(transform.position + new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, 0), transform.forward);
        }

        /// <summary> Renders the camera's image: its enabled image effects get it through OnRenderImage. </summary>
        public void Render()
        {
            foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                b.Call("OnRenderImage", new RenderTexture(Screen.width, Screen.height, 24), null);
        }
    }

    public sealed class Renderer : Behaviour { }

    public sealed class Animation : Behaviour { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public sealed class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force * (mode == ForceMode.Acceleration ? Time.deltaTime : Time.deltaTime / mass);
    }

    public enum ForceMode { Force, Acceleration }

    public class Collider : Behaviour { }

    /// <summary> A box of the given size around the transform's position, for Physics.Raycast. </summary>
    public sealed class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal bool Hit(Ray ray, out float distance)
        {
            distance = 0f;
            float far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float lo = transform.position[i] - size[i] / 2, hi = transform.position[i] + size[i] / 2;
                if (ray.direction[i] == 0) { if (ray.origin[i] < lo || ray.origin[i] > hi) return false; continue; }
                float t1 = (lo - ray.origin[i]) / ray.direction[i], t2 = (hi - ray.origin[i]) / ray.direction[i];
                distance = Math.Max(distance, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return distance <= far;
        }
    }

    public sealed class Collision
    {
        public readonly Collider collider;
        public Collision(Collider collider) => this.collider = collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary> The nearest enabled box collider on an active object in front of the ray. </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
                foreach (BoxCollider box in g.components.OfType<BoxCollider>())
                    if (box.enabled && box.Hit(ray, out float d) && d < nearest) { nearest = d; hitInfo.collider = box; }
            return hitInfo.collider != null;
        }
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle();
    }

    [Serializable]
    public sealed class GUIStyle
    {
        public int fontSize;
    }

    public static class GUI
    {
        static readonly GUISkin builtinSkin = new GUISkin();
        static GUISkin current = builtinSkin;

        /// <summary> Setting null goes back to the built-in skin. </summary>
        public static GUISkin skin { get => current; set => current = value ?? builtinSkin; }

        /// <summary> The boxes drawn this frame, for the host to read. </summary>
        public static readonly List<(Rect position, string text)> boxes = new List<(Rect, string)>();
        public static void Box(Rect position, string text) => boxes.Add((position, text));
    }

    /// <summary> Draws nothing; it keeps the last blit for the host to read. </summary>
    public static class Graphics
    {
        public static (Texture source, RenderTexture dest, Material mat) lastBlit;
        public static void Blit(Texture source, RenderTexture dest, Material mat) => lastBlit = (source, dest, mat);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
