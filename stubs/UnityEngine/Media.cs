// Stand-in for Unity's drawing and sound (Renderer, Material, Shader, Texture, Gizmos,
// ParticleEmitter, AudioSource, AudioClip). Nothing is drawn or heard: what would be is traced.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            // Any name gives a new shader here; Unity's Shader.Find returns null for a shader it
            // cannot find.
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Shader shader;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };

        public Material material
        {
            get { return materials[0]; }
            set { materials[0] = value; }
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Engine.Log("gizmo line " + from + " - " + to);
        }
    }

    public class ParticleEmitter : Component
    {
        bool emitting;

        public bool emit
        {
            get { return emitting; }
            set
            {
                if (value && !emitting)
                    Engine.Log("particles " + name);
                emitting = value;
            }
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip lasts 1 s here, so an unlooped source stops counting as playing 1 s after
        /// Play.
        /// </summary>
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float playedAt = -1;

        public bool isPlaying
        {
            get { return playedAt >= 0 && (loop || Time.fixedTime - playedAt < clip.length); }
        }

        public void Play()
        {
            playedAt = Time.fixedTime;
            Engine.Log("play " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying)
                Engine.Log("stop " + clip.name);
            playedAt = -1;
        }
    }
}
