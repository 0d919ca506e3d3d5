// Stand-in for the X# runtime (XSharp.RT / XSharp.Core): the USUAL type (__Usual), __Symbol, __Date,
// __Float, __Array, the runtime state and the calling-convention attribute. Only what KODY calls.
// The decompiled code relies on __Usual being a reference type: it writes (__Usual)(object)null, so
// null and _NIL both are NIL; '=' on strings is VO's inexact compare (SetExact off), '==' is exact.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace XSharp
{
    /// <summary>
    /// A sealed class in this stub, unlike X#'s __Usual, which is a struct. Here a __Usual variable
    /// can therefore hold null as well as _NIL.
    /// </summary>
    public sealed class __Usual
    {
        public static readonly __Usual _NIL = new __Usual(null);
        public readonly object Value;

        public __Usual(object o) { Value = Normalize(o is __Usual u ? u.Value : o); }

        private static object Normalize(object o)
        {
            switch (o)
            {
                case null: case DBNull _: return null;
                case int _: case long _: case string _: case bool _: case double _: return o;
                case short s: return (int)s;
                case byte b: return (int)b;
                case uint ui: return (long)ui;
                case ulong ul: return (long)ul;
                case sbyte sb: return (int)sb;
                case ushort us: return (int)us;
                case float f: return (double)f;
                case decimal d: return (double)d;
                case __Float fl: return fl.Value;
                case DateTime dt: return new __Date(dt);
                default: return o;
            }
        }

        public bool IsNil => Value == null;
        internal static object V(__Usual u) => u?.Value;
        internal bool IsNumber => Value is int || Value is long || Value is double;
        internal double Num => Value is int i ? i : Value is long l ? l : Value is double d ? d : 0;

        public static object ToObject(__Usual u) => u?.Value;

        public static implicit operator __Usual(string s) => new __Usual(s);
        public static implicit operator __Usual(bool b) => new __Usual(b);
        public static implicit operator __Usual(int i) => new __Usual(i);
        public static implicit operator __Usual(uint i) => new __Usual(i);
        public static implicit operator __Usual(long i) => new __Usual(i);
        public static implicit operator __Usual(double d) => new __Usual(d);
        public static implicit operator __Usual(decimal d) => new __Usual(d);
        public static implicit operator __Usual(__Float f) => new __Usual(f.Value);
        public static implicit operator __Usual(__Date d) => new __Usual(d);
        public static implicit operator __Usual(__Symbol s) => new __Usual(s);
        public static implicit operator __Usual(__Array a) => new __Usual(a);
        public static implicit operator __Usual(DateTime d) => new __Usual(d);

        public static implicit operator string(__Usual u)
        {
            object v = V(u);
            switch (v)
            {
                case null: return "";
                case string s: return s;
                case __Symbol sym: return sym.ToString();
                case double d: return d.ToString(CultureInfo.InvariantCulture);
                case IConvertible c: return c.ToString(CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }
        public static implicit operator bool(__Usual u)
        {
            object v = V(u);
            if (v == null) return false;
            if (v is bool b) return b;
            throw new InvalidCastException("Conversion from USUAL (" + RT.Functions.ValType(u) + ") to LOGIC");
        }
        public static implicit operator double(__Usual u)
        {
            object v = V(u);
            if (v == null) return 0;
            if (u.IsNumber) return u.Num;
            if (v is bool b) return b ? 1 : 0;
            throw new InvalidCastException("Conversion from USUAL (" + RT.Functions.ValType(u) + ") to numeric");
        }
        public static implicit operator int(__Usual u) => (int)Math.Round((double)u, MidpointRounding.AwayFromZero);
        public static implicit operator uint(__Usual u) => (uint)(int)u;
        public static implicit operator long(__Usual u) => (long)Math.Round((double)u, MidpointRounding.AwayFromZero);
        public static implicit operator __Float(__Usual u) => new __Float((double)u);
        public static implicit operator __Date(__Usual u) => V(u) is __Date d ? d : default;
        public static implicit operator __Symbol(__Usual u) => V(u) is __Symbol s ? s : V(u) is string str ? new __Symbol(str) : null;
        public static implicit operator __Array(__Usual u) => V(u) as __Array;

        private static __Usual Numeric(double d, __Usual a, __Usual b)
            => (V(a) is double || V(b) is double || d != Math.Floor(d) || Math.Abs(d) > long.MaxValue) ? new __Usual(d) : new __Usual((long)d);

        public static __Usual operator +(__Usual a, __Usual b)
        {
            object x = V(a), y = V(b);
            if (x is string || y is string)
            {
                if ((x == null || x is string) && (y == null || y is string)) return (string)a + (string)b;
                throw new InvalidOperationException("Argument error: + on " + RT.Functions.ValType(a) + " and " + RT.Functions.ValType(b));
            }
            if (x is __Date d && b.IsNumber) return new __Date(d.Value?.AddDays(b.Num));
            if (a.IsNumber && b.IsNumber) return Numeric(a.Num + b.Num, a, b);
            if (x == null) return b; if (y == null) return a;
            throw new InvalidOperationException("Argument error: + on " + RT.Functions.ValType(a) + " and " + RT.Functions.ValType(b));
        }
        public static __Usual operator -(__Usual a, __Usual b)
        {
            object x = V(a), y = V(b);
            if (x is __Date d1 && y is __Date d2) return (long)(d1.Value.GetValueOrDefault() - d2.Value.GetValueOrDefault()).TotalDays;
            if (x is __Date d && b.IsNumber) return new __Date(d.Value?.AddDays(-b.Num));
            if (x is string s1 && y is string s2) return s1.TrimEnd() + s2 + new string(' ', s1.Length - s1.TrimEnd().Length);
            return Numeric((double)a - (double)b, a, b);
        }
        public static __Usual operator *(__Usual a, __Usual b) => Numeric((double)a * (double)b, a, b);
        public static __Usual operator /(__Usual a, __Usual b) => new __Usual((double)a / (double)b);
        public static __Usual operator -(__Usual a) => Numeric(-(double)a, a, a);
        public static bool operator !(__Usual a) => !(bool)a;

        internal static int Compare(__Usual a, __Usual b)
        {
            object x = V(a), y = V(b);
            if (x is string s1 && y is string s2) return string.CompareOrdinal(s1, s2);
            if (x is __Date d1 && y is __Date d2) return Nullable.Compare(d1.Value, d2.Value);
            if (x is bool b1 && y is bool b2) return b1.CompareTo(b2);
            if (x == null || y == null) return (x == null ? 0 : 1) - (y == null ? 0 : 1);
            return ((double)a).CompareTo((double)b);
        }
        public static bool operator <(__Usual a, __Usual b) => Compare(a, b) < 0;
        public static bool operator >(__Usual a, __Usual b) => Compare(a, b) > 0;
        public static bool operator <=(__Usual a, __Usual b) => Compare(a, b) <= 0;
        public static bool operator >=(__Usual a, __Usual b) => Compare(a, b) >= 0;

        // '==' : exact equality
        public static bool operator ==(__Usual a, __Usual b)
        {
            object x = V(a), y = V(b);
            if (x == null || y == null) return x == null && y == null;
            if (x is string s1 && y is string s2) return s1 == s2;
            if (a.IsNumber && b.IsNumber) return a.Num == b.Num;
            if (x is __Date || x is bool || x is __Symbol) return x.Equals(y);
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(__Usual a, __Usual b) => !(a == b);

        // '=' : VO's inexact compare, SetExact off: a string equals another that it begins with
        public static bool __InexactEquals(__Usual a, __Usual b)
        {
            if (V(a) is string s1 && V(b) is string s2) return s1.StartsWith(s2, StringComparison.Ordinal);
            return a == b;
        }
        public static bool __InexactNotEquals(__Usual a, __Usual b) => !__InexactEquals(a, b);
        public static bool __InexactEquals(__Usual a, object b) => __InexactEquals(a, new __Usual(b));
        public static bool __InexactNotEquals(__Usual a, object b) => !__InexactEquals(a, new __Usual(b));

        public override bool Equals(object obj) => this == (obj as __Usual ?? new __Usual(obj));
        public override int GetHashCode() => Value?.GetHashCode() ?? 0;
        public override string ToString() => (string)this;
    }

    public sealed class __Symbol
    {
        private readonly string name;
        public __Symbol(string s) { name = (s ?? "").ToUpperInvariant(); }
        public override string ToString() => name;
        public override bool Equals(object obj) => obj is __Symbol s && s.name == name;
        public override int GetHashCode() => name.GetHashCode();
        public static bool operator ==(__Symbol a, __Symbol b) => a?.name == b?.name;
        public static bool operator !=(__Symbol a, __Symbol b) => !(a == b);
        public static implicit operator string(__Symbol s) => s?.name;
    }

    public struct __Date
    {
        public readonly DateTime? Value;
        public __Date(DateTime? d) { Value = d?.Date; }
        public static __Date NullDate() => default;
        public bool IsEmpty => Value == null;
        public string ToString(string format) => Value?.ToString(format, CultureInfo.InvariantCulture) ?? "";
        public override bool Equals(object obj) => obj is __Date d && d.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => RT.Functions.DToC(this);
    }

    public struct __Float
    {
        /// <summary>
        /// Only the value is kept in this stub, unlike X#'s __Float, which also carries the digits
        /// and decimals that govern how the number is shown.
        /// </summary>
        public readonly double Value;
        public __Float(double d) { Value = d; }
        public static implicit operator double(__Float f) => f.Value;
        public static implicit operator __Float(double d) => new __Float(d);
        public override string ToString() => RT.Functions.Str(this);
    }

    public sealed class __Array
    {
        internal readonly List<__Usual> Items = new List<__Usual>();
        public __Array() { }
        public __Array(__Usual[] items) { Items.AddRange(items); }
        public __Usual this[int i] { get => Items[i]; set => Items[i] = value; }
        public int Length => Items.Count;
    }

    public enum XSharpDialect { Core, VO, Vulcan, Harbour, FoxPro, XPP }

    public static class RuntimeState
    {
        public static System.Reflection.Module AppModule { get; set; }
        public static bool CompilerOptionOVF { get; set; }
        public static bool CompilerOptionVO11 { get; set; }
        public static bool CompilerOptionVO13 { get; set; }
        public static bool CompilerOptionFox2 { get; set; }
        public static XSharpDialect Dialect { get; set; }
        internal static bool Deleted;
        internal static int Epoch = 1900, DateCountry = 1;
    }
}

namespace XSharp.Internal
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ClipperCallingConventionAttribute : Attribute
    {
        public ClipperCallingConventionAttribute(string[] parameterNames) { ParameterNames = parameterNames; }
        public string[] ParameterNames { get; }
    }
}
