// Stand-in for the Unity engine, which can't be had here: the immediate-mode GUI draws nothing, it
// records what each call would put on screen and answers the click that the host put in.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static bool enabled = true;

        public static int depth;

        public static GUISkin skin;

        /// <summary>The host's click, in screen pixels from the top left; a button that takes it clears it.</summary>
        public static Vector2? click;

        /// <summary>What the calls since the host last cleared it put on screen.</summary>
        public static readonly List<Drawn> drawn = new List<Drawn>();

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect screen = Draw("Button", style.name, text, position);
            if (!enabled || click == null || !screen.Contains(click.Value))
            {
                return false;
            }
            click = null;
            return true;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", style.name, text, position);
        }

        public static void DrawTexture(Rect position, Texture2D image)
        {
            Draw("Texture", image.name, "", position);
        }

        /// <summary>Records the rect as GUI.matrix maps it to the screen, before any turn.</summary>
        static Rect Draw(string kind, string name, string text, Rect position)
        {
            Vector3 centre = matrix.MultiplyPoint(new Vector3(position.x + position.width / 2f, position.y + position.height / 2f, 0f));
            float width = position.width * matrix.scale.x;
            float height = position.height * matrix.scale.y;
            Rect screen = new Rect(centre.x - width / 2f, centre.y - height / 2f, width, height);
            drawn.Add(new Drawn { kind = kind, name = name, text = text, screen = screen, disabled = !enabled });
            return screen;
        }
    }

    public class Drawn
    {
        public string kind;

        public string name;

        public string text;

        public Rect screen;

        public bool disabled;

        public override string ToString()
        {
            return kind + " " + name + " \"" + text + "\" " + screen + (disabled ? " disabled" : "");
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            Vector3 pivot = new Vector3(pivotPoint.x, pivotPoint.y, 0f);
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0f, 0f, angle), Vector3.one)
                * Matrix4x4.TRS(Vector3.zero - pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }

    public class GUIStyle
    {
        public string name;

        /// <summary>A style of the skin by its name, as game.cs draws "crashed" and "clear".</summary>
        public static implicit operator GUIStyle(string name)
        {
            return new GUIStyle { name = name };
        }
    }

    public class GUISkin : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class AudioClip : Object
    {
    }
}
