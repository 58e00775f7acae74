// Stand-in for UnityEngine's assets (Unity 4.x): Texture, Texture2D, Font, TextAsset, AudioClip, Material, GUISkin;
// blank placeholders that keep their names and values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; }
        public int height { get; }
    }

    public sealed class Font : Object
    {
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class GUISkin : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color> { { "_Color", Color.white } };

        internal Material()
        {
        }

        public Texture mainTexture { get; set; }

        /// <summary>
        /// Only _Color exists, so any other name gives false; a Unity material has every property
        /// of its shader.
        /// </summary>
        public bool HasProperty(string propertyName) => _colors.ContainsKey(propertyName);
        public Color GetColor(string propertyName) => _colors[propertyName];
        public void SetColor(string propertyName, Color color) => _colors[propertyName] = color;
    }
}
