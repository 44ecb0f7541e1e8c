// Stand-in for the engine's rendering, effect and sound components (UnityEngine): they keep their
// values and draw or play nothing; missing art is a blank placeholder. Written for this project's
// scripts.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        /// <summary>Every shader name is there, as a blank placeholder of that name.</summary>
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { public Texture2D() { } }

    public class Material : Object
    {
        public Color color = Color.white;
        public Shader shader = Shader.Find("Diffuse");
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { color = source.color; shader = source.shader; mainTexture = source.mainTexture; name = source.name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        [System.NonSerialized] bool ownMaterial;
        /// <summary>This renderer's own material, copied from the shared one on first use as in the engine.</summary>
        public Material material
        {
            get { if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; } return sharedMaterial; }
            set { sharedMaterial = value; ownMaterial = true; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        [System.NonSerialized] public List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 0.5f;
    }

    public class ParticleEmitter : Component
    {
        public bool enabled = true;
        public Vector3 localVelocity, worldVelocity;
        public float minSize = 0.1f, maxSize = 0.1f;
        public int particleCount;
        public void Emit(int count) { particleCount += count; }
    }

    public class AudioClip : Object { public float length = 1f; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        public float pitch = 1f;
        [System.NonSerialized] float playingUntil = -1f;
        [System.NonSerialized] public int timesPlayed;
        /// <summary>Every clip played here or at a point, as the host can read it.</summary>
        public static readonly List<AudioClip> played = new List<AudioClip>();

        public bool isPlaying { get { return playingUntil >= 0f && (loop || Time.time < playingUntil); } }
        public float time { get { return isPlaying ? Time.time - (playingUntil - Length) : 0f; } }
        float Length { get { return clip == null ? 0f : clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f); } }
        public void Play() { if (clip == null) return; playingUntil = Time.time + Length; timesPlayed++; played.Add(clip); }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1f) { if (c != null) played.Add(c); }
    }
}
