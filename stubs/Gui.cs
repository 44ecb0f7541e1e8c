// Stand-in for the engine's immediate-mode GUI (UnityEngine): nothing is drawn; each OnGUI pass records
// what it shows (kind, text and screen rect) for the host to read, and a button returns true in the
// pass where the host's click lands on it. Written for this project's scripts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>One thing an OnGUI pass showed.</summary>
    public class GuiItem
    {
        public string kind, text;
        public Rect rect;
        public Texture texture;
        public override string ToString() { return kind + " '" + text + "' " + rect; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
    }
    public class GUILayoutOption { }

    public static class GUI
    {
        static List<GuiItem> pass = new List<GuiItem>();
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        static Vector2? click, nextClick;
        static float layoutY;

        /// <summary>What the last finished OnGUI pass showed.</summary>
        public static List<GuiItem> shown { get; private set; } = new List<GuiItem>();
        public static Color color = Color.white;
        public static bool enabled = true;

        internal static void Reset() { pass = new List<GuiItem>(); shown = new List<GuiItem>(); groups.Clear(); click = nextClick = null; }
        internal static void BeginPass() { pass = new List<GuiItem>(); groups.Clear(); click = nextClick; nextClick = null; layoutY = 10f; }
        internal static void EndPass() { shown = pass; click = null; }

        /// <summary>The host clicks at a screen point in GUI coordinates (origin top left); it lands in the next pass.</summary>
        public static void ClickAt(Vector2 point) { nextClick = point; }
        /// <summary>The host clicks the middle of the button that the last pass showed with this text; false when there was none.</summary>
        public static bool Click(string buttonText)
        {
            GuiItem b = shown.LastOrDefault(i => i.kind == "Button" && i.text == buttonText);
            if (b == null) return false;
            ClickAt(b.rect.center);
            return true;
        }

        static Rect Absolute(Rect r)
        {
            Vector2 o = groups.Count > 0 ? groups.Peek() : Vector2.zero;
            return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
        }
        static GuiItem Show(string kind, Rect r, string text, Texture tex = null)
        {
            var item = new GuiItem { kind = kind, rect = Absolute(r), text = text ?? "", texture = tex };
            pass.Add(item);
            return item;
        }

        public static void Label(Rect r, string text) { Show("Label", r, text); }
        public static void Label(Rect r, string text, GUIStyle style) { Show("Label", r, text); }
        public static void Box(Rect r, string text) { Show("Box", r, text); }
        public static void Box(Rect r, string text, GUIStyle style) { Show("Box", r, text); }
        public static bool Button(Rect r, string text)
        {
            GuiItem item = Show("Button", r, text);
            return enabled && click.HasValue && item.rect.Contains(click.Value);
        }
        public static bool Button(Rect r, string text, GUIStyle style) { return Button(r, text); }
        public static string TextField(Rect r, string text)
        {
            Show("TextField", r, text);
            return text;
        }
        public static string TextField(Rect r, string text, int maxLength) { return TextField(r, text); }
        public static void DrawTexture(Rect r, Texture image) { Show("Texture", r, image == null ? "" : image.name, image); }
        public static void BeginGroup(Rect r)
        {
            Vector2 o = groups.Count > 0 ? groups.Peek() : Vector2.zero;
            groups.Push(new Vector2(o.x + r.x, o.y + r.y));
        }
        public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }

        internal static Rect NextLayoutRect()
        {
            var r = new Rect(10f, layoutY, 200f, 20f);
            layoutY += 24f;
            return r;
        }
    }

    /// <summary>Automatic layout: items stack from the top left in the order they are shown.</summary>
    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(GUI.NextLayoutRect(), text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(GUI.NextLayoutRect(), text); }
        public static string TextField(string text, params GUILayoutOption[] options) { return GUI.TextField(GUI.NextLayoutRect(), text); }
    }
}
