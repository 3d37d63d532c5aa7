// Stand-in for the game engine's immediate GUI (the engine cannot be had here): records what is
// drawn each frame, answers the host's button clicks and typed text, and keeps the focused control.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIContent
    {
        public string text, tooltip;

        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
    }

    public static class GUI
    {
        internal class Item { public string kind, text, tooltip, style, control; }

        internal static List<Item> drawn = new List<Item>(), last = new List<Item>();
        internal static string focused, click, typeText;
        internal static int clickNth, typeIndex = -1;
        static string nextName;
        static int fields;

        public static GUISkin skin;
        public static Color color = Color.white;

        // The tooltip of the focused control.
        public static string tooltip => drawn.FirstOrDefault(i => i.control != null && i.control == focused)?.tooltip ?? string.Empty;

        internal static void Begin()
        {
            drawn = new List<Item>();
            fields = 0;
            nextName = null;
        }

        internal static void End() => last = drawn;

        static Item Draw(string kind, string text, string tooltip = null, string style = null)
        {
            var item = new Item { kind = kind, text = text, tooltip = tooltip, style = style, control = nextName };
            nextName = null;
            drawn.Add(item);
            return item;
        }

        public static void Box(Rect position, string text) => Draw("box", text);
        public static void Box(Rect position, string text, string style) => Draw("box", text, null, style);
        public static void Label(Rect position, string text) => Draw("label", text);

        public static bool Button(Rect position, string text) => Clicked(Draw("button", text));
        public static bool Button(Rect position, string text, string style) => Clicked(Draw("button", text, null, style));
        public static bool Button(Rect position, GUIContent content, string style) => Clicked(Draw("button", content.text, content.tooltip, style));

        static bool Clicked(Item item)
        {
            if (click == null || (item.text != click && item.tooltip != click) || --clickNth > 0) return false;
            click = null;
            return true;
        }

        /// <summary>
        /// Unity's TextField takes the text edited from keyboard input; this stub ignores the
        /// keyboard, and only the host's typed text replaces the value, cut to maxLength.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength)
        {
            if (fields++ == typeIndex)
                text = typeText.Length > maxLength ? typeText.Substring(0, maxLength) : typeText;
            Draw("field", text);
            return text;
        }

        public static void SetNextControlName(string name) => nextName = name;
        public static void FocusControl(string name) => focused = name;
    }
}
