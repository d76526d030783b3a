// Stand-in for Unity's art and sound assets (Texture, Texture2D, Sprite, AudioClip): blank placeholders that
// keep the name they are made with (scripts compare texture names such as "w1".."w13").
namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(string name) : base(name) { }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }
}
