// Stand-in for the game engine (UnityEngine), not the engine itself: the legacy GUI, textures, sound
// and render state. Nothing is drawn or heard; the state is kept so the start can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    // A blank placeholder: only its name tells which picture it stands for.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class AudioClip : Object { }

    public class GUIElement : Behaviour { }

    // Its position is in screen fractions; localScale (of the screen) and pixelInset give its size.
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = Screen.width, h = Screen.height;
            return new Rect(p.x * w - s.x * w / 2f + pixelInset.x, p.y * h - s.y * h / 2f + pixelInset.y,
                s.x * w + pixelInset.width, s.y * h + pixelInset.height);
        }

        public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
    }

    public class GUIStyle { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; time = 0f; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { isPlaying = true; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Material
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        public Texture mainTexture;
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float v) ? v : 0f; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        [System.NonSerialized] Material m_Material;
        // Each renderer has a material of its own.
        public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
    }

    public class TrailRenderer : Renderer { }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
