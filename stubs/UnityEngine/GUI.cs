// Stand-in for Unity's immediate-mode GUI (UnityEngine): controls are recorded a line each and printed
// whenever a frame's GUI differs from the last one printed; this frame's click and typed text drive them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        static readonly List<string> drawn = new List<string>();
        internal static string shown = "";
        internal static int focus = -1;
        static int fields;
        static bool clickTaken, fieldClicked, focusDrawn;

        internal static void Begin()
        {
            drawn.Clear();
            fields = 0;
            clickTaken = fieldClicked = focusDrawn = false;
        }

        // A click outside every text field, or a focused field not drawn, drops the focus.
        internal static void End()
        {
            if (Engine.click != null && !fieldClicked || !focusDrawn) focus = -1;
            var now = string.Join("\n", drawn);
            if (now != shown) Console.WriteLine("GUI:\n" + now);
            shown = now;
        }

        static bool Hit(Rect r)
        {
            if (clickTaken || !(Engine.click is Vector2 c) || !r.Contains(c)) return false;
            return clickTaken = true;
        }

        static void Draw(string kind, Rect r, string text) => drawn.Add("  " + kind + " " + r + " " + text);

        public static string TextField(Rect position, string text, int maxLength) => TextField(position, text, maxLength, null);

        /// <summary>
        /// The style argument is ignored.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            int id = fields++;
            if (Hit(position))
            {
                focus = id;
                fieldClicked = true;
            }
            if (id == focus)
            {
                focusDrawn = true;
                text += Engine.typed;
                if (text.Length > maxLength) text = text.Substring(0, maxLength);
                Engine.typed = null;
            }
            Draw("TextField", position, text + (id == focus ? "|" : ""));
            return text;
        }

        public static bool Button(Rect position, string text)
        {
            Draw("Button", position, text);
            // Returns true on the frame of the click itself, and only for the first control hit,
            // whereas Unity's button reports on the mouse release.
            return Hit(position);
        }

        public static void Box(Rect position, string text) => Draw("Box", position, text);
        public static void Label(Rect position, string text) => Draw("Label", position, text);

        /// <summary>
        /// scaleMode, alphaBlend and imageAspect are ignored and nothing is drawn; only the
        /// texture's name is recorded.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            Draw("Texture", position, image?.name);
    }

    public enum ScaleMode { ScaleToFit }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), textField = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle();
    }
}
