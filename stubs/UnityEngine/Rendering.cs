// Stand-in for Unity's rendering, animation and audio components. Nothing is drawn or played:
// they hold the values the scripts set (sprites, sizes, line points, texture offsets, animator
// flags), and AudioSource.PlayOneShot only logs the clip.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture : Object { }

    /// <summary>
    /// Carries no pixels or size in this stub, unlike Unity's Texture2D, which has width, height
    /// and pixel data.
    /// </summary>
    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Vector2 GetTextureOffset(string property) { return offsets.TryGetValue(property, out var v) ? v : Vector2.zero; }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Vector2 size = new Vector2(1, 1);
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public int positionCount
        {
            get { return points.Length; }
            set { System.Array.Resize(ref points, value); }
        }
        public void SetPositions(Vector3[] positions) { System.Array.Copy(positions, points, System.Math.Min(positions.Length, points.Length)); }
        public Vector3 GetPosition(int index) { return points[index]; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("PlayOneShot " + clip.name); }
    }
}
