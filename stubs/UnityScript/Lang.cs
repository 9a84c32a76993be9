// A plain stand-in for UnityScript's runtime library (not the real one): the growable Array and the
// parse built-ins the scripts call.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public int length => items.Count;

        public object this[int index] { get => items[index]; set => items[index] = value; }

        public void Push(object value) => items.Add(value);

        public string Join(string separator) => string.Join(separator, items.Select(i => i?.ToString()));
    }

    public static class UnityBuiltins
    {
        // A text that is no number reads as 0.
        public static int parseInt(string value) =>
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : 0;

        public static int parseInt(float value) => (int)value;

        public static float parseFloat(int value) => value;
    }
}
