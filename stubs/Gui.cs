// Stand-in for the Unity engine's immediate-mode GUI and screen (UnityEngine 4.x): only the members
// that the game's scripts call. Nothing is drawn: each control is recorded in GUI.drawn, and the
// frame's tap goes to the first control whose screen rect holds it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 960, height = 640;
    }

    public class GUIStyle
    {
        public string name;

        public override string ToString() => name;
    }

    public class GUISkin
    {
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        /// <summary>What the frame's OnGUI calls drew: kind, style, text, screen rect, value.</summary>
        public static List<string> drawn = new List<string>();
        static Vector2 scroll;
        static Rect? view;

        public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, style);

        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style);

        public static bool Button(Rect position, string text) => Button(position, text, null);

        public static bool Button(Rect position, string text, GUIStyle style) => Taps(Draw("Button", position, text, style));

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            Rect onScreen = Place(position);
            value ^= Taps(onScreen);
            Draw("Toggle", position, text, style, value);
            return value;
        }

        /// <summary>A tap sets the value that its place across the slider stands for.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect onScreen = Place(position);
            float x = Engine.tap?.x ?? 0;
            if (Taps(onScreen))
                value = leftValue + (x - onScreen.x) / onScreen.width * (rightValue - leftValue);
            Draw("Slider", position, string.Empty, null, value);
            return value;
        }

        /// <summary>Controls until EndScrollView are placed in the view rect, shifted by the scroll.</summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            view = Place(position);
            scroll = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            view = null;
            scroll = Vector2.zero;
        }

        static Rect Draw(string kind, Rect position, string text, GUIStyle style, object value = null)
        {
            Rect onScreen = Place(position);
            drawn.Add($"{kind} {style?.name ?? "-"} \"{text}\" {onScreen}{(value == null ? "" : " " + value)}");
            return onScreen;
        }

        static Rect Place(Rect r)
        {
            Vector3 from = matrix.MultiplyPoint(new Vector3(r.x + scroll.x, r.y + scroll.y, 0));
            Vector3 to = matrix.MultiplyPoint(new Vector3(r.x + r.width + scroll.x, r.y + r.height + scroll.y, 0));
            return new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
        }

        /// <summary>Takes the frame's tap when it falls in the rect and in any open scroll view.</summary>
        static bool Taps(Rect onScreen)
        {
            if (!(Engine.tap is Vector2 t) || !onScreen.Contains(t) || (view is Rect v && !v.Contains(t)))
                return false;
            Engine.tap = null;
            return true;
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y));
    }

    public class GUIText : Behaviour
    {
        public string text;
    }
}
