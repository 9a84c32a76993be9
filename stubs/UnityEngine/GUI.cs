// A plain stand-in for the Unity engine (not Unity itself): immediate-mode GUI that records what
// each pass draws, with screen rects from the top-left, and answers the host's clicks; and the
// input the host sets for one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, Escape, Comma, Period, Quote, DoubleQuote }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public class Entry
        {
            public string kind;
            public Rect rect;
            public string text;
            public bool clicked;

            public override string ToString() => kind + " " + rect + (clicked ? " clicked" : "") + ": " + text;
        }

        /// <summary>What the last OnGUI pass drew, in order.</summary>
        public static readonly List<Entry> LastPass = new List<Entry>();
        private static List<Entry> drawing = new List<Entry>();
        private static readonly Stack<Vector2> origins = new Stack<Vector2>();

        internal static void BeginPass()
        {
            drawing = new List<Entry>();
            origins.Clear();
            origins.Push(Vector2.zero);
        }

        internal static void EndPass()
        {
            LastPass.Clear();
            LastPass.AddRange(drawing);
        }

        private static Rect Screen(Rect rect) => new Rect(rect.x + origins.Peek().x, rect.y + origins.Peek().y, rect.width, rect.height);

        private static Entry Record(string kind, Rect rect, string text)
        {
            Entry entry = new Entry { kind = kind, rect = Screen(rect), text = text };
            drawing.Add(entry);
            return entry;
        }

        private static Vector2 Mouse => new Vector2(Input.mousePosition.x, UnityEngine.Screen.height - Input.mousePosition.y);

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Record("Window " + id, clientRect, text);
            Rect window = Screen(clientRect);
            origins.Push(new Vector2(window.x, window.y));
            try
            {
                func(id);
            }
            finally
            {
                origins.Pop();
            }
            return clientRect;
        }

        public static void Label(Rect position, string text) => Record("Label", position, text);

        public static string TextArea(Rect position, string text)
        {
            Record("TextArea", position, text);
            return text;
        }

        // True in the pass where a left click lands in the button.
        public static bool Button(Rect position, string text)
        {
            Entry entry = Record("Button", position, text);
            entry.clicked = Input.GetMouseButtonUp(0) && entry.rect.Contains(Mouse);
            return entry.clicked;
        }

        // The wheel scrolls a view that the mouse is over, within its content.
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Entry entry = Record("ScrollView", position, "content " + viewRect.height + " high");
            float wheel = Input.GetAxis("Mouse ScrollWheel");
            if (wheel != 0 && entry.rect.Contains(Mouse))
            {
                scrollPosition.y = Math.Max(0, Math.Min(viewRect.height - position.height, scrollPosition.y - wheel * 200));
            }
            entry.text = "scrolled to " + scrollPosition.y + " of " + entry.text;
            Rect inner = Screen(position);
            origins.Push(new Vector2(inner.x - scrollPosition.x, inner.y - scrollPosition.y));
            return scrollPosition;
        }

        public static void EndScrollView() => origins.Pop();
    }

    public static class Input
    {
        /// <summary>Pixels from the bottom-left, as in Unity; the host sets it.</summary>
        public static Vector3 mousePosition = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0);
        private static readonly bool[] buttons = new bool[3];
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static float wheel;
        private static bool reset;

        /// <summary>Host: a press and release of mouse button 0, 1 or 2 in the next frame.</summary>
        public static void Click(int button) => buttons[button] = true;

        /// <summary>Host: a key pressed and released in the next frame.</summary>
        public static void Key(KeyCode key) => keys.Add(key);

        /// <summary>Host: the wheel's turn in the next frame; a notch is 0.1.</summary>
        public static void Wheel(float turn) => wheel = turn;

        internal static void EndFrame()
        {
            Array.Clear(buttons, 0, buttons.Length);
            keys.Clear();
            wheel = 0;
            reset = false;
        }

        public static void ResetInputAxes() => reset = true;

        public static bool GetMouseButtonDown(int button) => !reset && buttons[button];
        public static bool GetMouseButtonUp(int button) => !reset && buttons[button];

        public static bool GetButtonDown(string buttonName) => buttonName switch
        {
            "Fire1" => GetMouseButtonDown(0),
            "Fire2" => GetMouseButtonDown(1),
            "Fire3" => GetMouseButtonDown(2),
            _ => false,
        };

        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" && !reset ? wheel : 0;

        public static bool GetKey(KeyCode key) => !reset && keys.Contains(key);
        public static bool GetKeyUp(KeyCode key) => GetKey(key);

        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKey(key);
    }
}
