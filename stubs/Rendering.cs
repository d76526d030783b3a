// Stand-in for Unity's renderers (Renderer, SpriteRenderer, MeshRenderer, TrailRenderer) and TextMesh: they
// hold the values the scripts set (enabled, sprite, color, trail width and time, text); nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool shown = true;

        public bool enabled
        {
            get { return shown; }
            set { shown = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        /// <summary>Seconds a trail point lasts.</summary>
        public float time = 5f;
        public float startWidth = 1f;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}
