// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUIStyleState, GUIContent) as OnGUI scripts call it:
// nothing is drawn on screen; GUI.DrawnText keeps the text drawn during the last frame's OnGUI for the host,
// and GUI.Button reports a press of mouse button 0 inside its Rect.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>The text drawn by OnGUI in the last frame, in drawing order (for the host to print).</summary>
        public static List<string> DrawnText = new List<string>();

        /// <summary>Called by the engine once a frame before the OnGUI calls.</summary>
        internal static void BeginFrame() { DrawnText.Clear(); }

        /// <summary>True in the frame mouse button 0 went down inside the Rect (GUI y runs down from the top of
        /// the screen, the mouse's y up from the bottom).</summary>
        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            if (content != null) Draw(content.text);
            return Input.GetMouseButtonDown(0) && MouseIn(position);
        }

        /// <summary>Draws the text (cut to maxLength) and returns it: nothing types into the field here.</summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            if (text == null) text = "";
            if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
            Draw(text);
            return text;
        }

        static void Draw(string text)
        {
            if (!string.IsNullOrEmpty(text)) DrawnText.Add(text);
        }

        static bool MouseIn(Rect r)
        {
            Vector3 m = Input.mousePosition;
            float x = m.x, y = Screen.height - m.y;
            return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }
    }

    [Serializable]
    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    [Serializable]
    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIContent
    {
        public string text = "";
        public Texture image;

        public GUIContent() { }

        public GUIContent(Texture image) { this.image = image; }
    }
}
