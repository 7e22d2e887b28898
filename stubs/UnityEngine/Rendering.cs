// Stand-in for Unity's engine: shaders, materials, textures, renderers, cameras, audio, animator and
// rigidbody. Nothing is drawn or played; each keeps the state the game gives it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Acceleration = 5 }

    // Find knows "Standard" and the names given to Register (stand-in only); any other name is a
    // missing shader (null).
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader> { { "Standard", new Shader { name = "Standard" } } };
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static void Register(string name)
        {
            lock (shaders) if (!shaders.ContainsKey(name)) shaders[name] = new Shader { name = name };
        }

        public static Shader Find(string name)
        {
            lock (shaders) return shaders.TryGetValue(name, out Shader s) ? s : null;
        }

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
                return id;
            }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader) { this.shader = shader; name = shader.name; }
        public Shader shader { get; }
        public void SetColor(string name, Color value) { colors[Shader.PropertyToID(name)] = value; }
        public void SetFloat(int nameID, float value) { floats[nameID] = value; }
        public float GetFloat(int nameID) { return floats.TryGetValue(nameID, out float f) ? f : 0f; }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioListener : Behaviour { }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        public bool IsName(string name) { return m_Name == name; }
    }

    // Keeps its parameters; no controller runs, so the current state is an unnamed one.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { m_Name = "" }; }
    }

    // No physics engine: an acceleration torque changes the angular velocity at once, over this
    // frame's deltaTime, capped at maxAngularVelocity (Unity's default 7 rad/s).
    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7f;
        public Vector3 angularVelocity;

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity += transform.rotation * torque * Time.deltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled = true;

        // As in Unity, reading material gives the renderer its own material (a new Standard one here).
        public Material material
        {
            get { return m_Material ?? (m_Material = new Material(Shader.Find("Standard"))); }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class CanvasRenderer : Component
    {
        internal Color color = Color.white;
        public void SetColor(Color color) { this.color = color; }
        public void SetAlpha(float alpha) { color.a = alpha; }
    }

    // A perspective camera looking along its forward axis, vertical field of view 60 degrees, over
    // the whole screen; z of the result is the distance along forward.
    public class Camera : Behaviour
    {
        const float fieldOfView = 60f;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            return new Vector3(Screen.width / 2f + p.x / p.z * f, Screen.height / 2f + p.y / p.z * f, p.z);
        }
    }

    public static class Network
    {
        public static double time { get { return Time.realtimeSinceStartup; } }
    }
}
