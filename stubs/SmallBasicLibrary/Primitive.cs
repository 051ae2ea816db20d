// Stand-in for the Small Basic library (Microsoft.SmallBasic.Library), which no registry serves and
// whose original needs WPF. It holds only the members that the designer and the programs it writes
// call, written from those callers, with Windows Forms doing the window work.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// A Primitive holds either text or, once indexed into, a case-insensitive dictionary of items
    /// that prints as "key=value;" pairs; arithmetic and comparisons parse the text as
    /// invariant-culture doubles, with 0 for anything unparsable, except + and ==, which fall back
    /// to joining or to comparing text ignoring case when either side is not a number.
    /// </summary>
    public delegate void SmallBasicCallback();

    /// <summary>A Small Basic value: text that reads as a number where it can, or an array.</summary>
    public struct Primitive
    {
        private string text;
        private Dictionary<string, Primitive> items;

        public Primitive(string value)
        {
            text = value;
            items = null;
        }

        public Primitive this[Primitive index]
        {
            get { return items != null && items.TryGetValue(index.ToString(), out var value) ? value : ""; }
            set
            {
                // A copy, so that a value assigned from this array earlier keeps its own items.
                var copy = items == null ? new Dictionary<string, Primitive>(System.StringComparer.OrdinalIgnoreCase)
                    : new Dictionary<string, Primitive>(items, System.StringComparer.OrdinalIgnoreCase);
                copy[index.ToString()] = value;
                items = copy;
                text = null;
            }
        }

        internal int Count => items?.Count ?? 0;

        internal bool IsNumber => double.TryParse(ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out _);

        internal double Number => double.TryParse(ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0;

        internal float Single => (float)Number;

        public override string ToString()
        {
            if (items != null)
            {
                return string.Concat(items.Select(item => item.Key + "=" + item.Value + ";"));
            }
            return text ?? "";
        }

        public static bool ConvertToBoolean(Primitive value) => string.Equals(value.ToString(), "True", System.StringComparison.OrdinalIgnoreCase);

        public static implicit operator Primitive(string value) => new Primitive(value);

        public static implicit operator Primitive(int value) => new Primitive(value.ToString(CultureInfo.InvariantCulture));

        public static implicit operator Primitive(double value) => new Primitive(value.ToString(CultureInfo.InvariantCulture));

        public static implicit operator Primitive(bool value) => new Primitive(value ? "True" : "False");

        public static implicit operator bool(Primitive value) => ConvertToBoolean(value);

        public static Primitive operator +(Primitive left, Primitive right)
        {
            if (left.IsNumber && right.IsNumber)
            {
                return left.Number + right.Number;
            }
            return left.ToString() + right.ToString();
        }

        public static Primitive operator -(Primitive left, Primitive right) => left.Number - right.Number;

        public static Primitive operator <(Primitive left, Primitive right) => left.Number < right.Number;

        public static Primitive operator >(Primitive left, Primitive right) => left.Number > right.Number;

        public static Primitive operator <=(Primitive left, Primitive right) => left.Number <= right.Number;

        public static Primitive operator >=(Primitive left, Primitive right) => left.Number >= right.Number;

        public static Primitive operator ==(Primitive left, Primitive right)
        {
            if (left.IsNumber && right.IsNumber)
            {
                return left.Number == right.Number;
            }
            return string.Equals(left.ToString(), right.ToString(), System.StringComparison.OrdinalIgnoreCase);
        }

        public static Primitive operator !=(Primitive left, Primitive right) => !ConvertToBoolean(left == right);
    }
}
