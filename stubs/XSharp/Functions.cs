// Stand-in for the X# runtime functions (XSharp.RT.Functions, XSharp.Core.Functions, XSharp.VO.Functions):
// late binding by name, the string, date and number functions KODY calls, and a small macro evaluator.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace XSharp.RT
{
    public static class Functions
    {
        public static void Init1() { }
        public static void Exit() { }

        // ---- late binding: names case-insensitive ----
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;

        private static object Target(object o) => o is __Usual u ? u.Value : o;

        private static MethodInfo FindMethod(Type t, string name, int argc)
        {
            var all = t.GetMethods(Any).Where(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)).ToList();
            return all.FirstOrDefault(m => IsClipper(m))
                ?? all.FirstOrDefault(m => m.GetParameters().Length == argc)
                ?? all.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
        }

        private static bool IsClipper(MethodBase m)
        {
            var p = m.GetParameters();
            return p.Length == 1 && p[0].ParameterType == typeof(__Usual[]);
        }

        internal static object ToType(__Usual u, Type t)
        {
            if (t == typeof(__Usual)) return u ?? __Usual._NIL;
            object v = __Usual.ToObject(u);
            if (t == typeof(object)) return v;
            if (t == typeof(string)) return (string)u;
            if (t == typeof(bool)) return (bool)u;
            if (t == typeof(int)) return (int)u;
            if (t == typeof(uint)) return (uint)u;
            if (t == typeof(long)) return (long)u;
            if (t == typeof(double)) return (double)u;
            if (t == typeof(__Symbol)) return (__Symbol)u;
            return v;
        }

        internal static __Usual Invoke(object target, MethodBase m, __Usual[] args)
        {
            object[] actual;
            if (IsClipper(m)) actual = new object[] { args ?? new __Usual[0] };
            else
            {
                var ps = m.GetParameters();
                actual = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                    actual[i] = args != null && i < args.Length ? ToType(args[i], ps[i].ParameterType)
                        : ps[i].HasDefaultValue ? ps[i].DefaultValue : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
            }
            try
            {
                object r = m.Invoke(target, actual);
                return r as __Usual ?? new __Usual(r);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static __Usual __InternalSend(__Usual target, string method, params __Usual[] args)
        {
            object o = Target(target);
            if (o == null) throw new InvalidOperationException("Send '" + method + "' to NIL");
            var m = FindMethod(o.GetType(), method, args?.Length ?? 0);
            if (m != null) return Invoke(o, m, args);
            var p = o.GetType().GetProperty(method, Any);
            if (p != null && (args == null || args.Length == 0)) return new __Usual(p.GetValue(o));
            var no = FindMethod(o.GetType(), "NoMethod", 2);
            if (no != null && !IsClipper(no)) return (__Usual)no.Invoke(o, new object[] { method, args ?? new __Usual[0] });
            throw new MissingMethodException(o.GetType().Name, method);
        }

        public static __Usual Send(__Usual target, string method, params __Usual[] args) => __InternalSend(target, method, args);
        public static __Usual __InternalSend(object target, string method, params __Usual[] args) => __InternalSend(new __Usual(target), method, args);
        public static __Usual Send(object target, string method, params __Usual[] args) => __InternalSend(new __Usual(target), method, args);

        // '=' on strings, SetExact off
        public static bool __StringEquals(string a, string b) => __Usual.__InexactEquals(a, b);

        public static bool IsMethod(object o, string method) => o != null && FindMethod(Target(o).GetType(), method, 0) != null;

        // the property of that name, case-insensitive, the exact spelling first
        private static PropertyInfo FindProperty(Type t, string name)
            => t.GetProperties(Any).Where(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) && x.GetIndexParameters().Length == 0)
                .OrderBy(x => x.Name == name ? 0 : 1).FirstOrDefault();

        public static __Usual IVarGet(object o, string name)
        {
            o = Target(o);
            if (o == null) throw new InvalidOperationException("IVarGet '" + name + "' of NIL");
            var t = o.GetType();
            var p = FindProperty(t, name);
            if (p != null && p.CanRead) return new __Usual(p.GetValue(o));
            var f = t.GetField(name, Any);
            if (f != null) return new __Usual(f.GetValue(o));
            var no = t.GetMethod("NoIVarGet", Any);
            if (no != null) return (__Usual)no.Invoke(o, new object[] { name });
            throw new MissingMemberException(t.Name, name);
        }

        public static __Usual IVarGet(__Usual o, string name) => IVarGet((object)o, name);

        public static void IVarPut(object o, string name, __Usual value)
        {
            o = Target(o);
            var t = o.GetType();
            var p = FindProperty(t, name);
            if (p != null && p.CanWrite) { p.SetValue(o, ToType(value, p.PropertyType)); return; }
            var f = t.GetField(name, Any);
            if (f != null) { f.SetValue(o, ToType(value, f.FieldType)); return; }
            var no = t.GetMethod("NoIVarPut", Any);
            if (no != null) { no.Invoke(o, new object[] { name, value }); return; }
            throw new MissingMemberException(t.Name, name);
        }

        public static __Usual IVarPut(__Usual o, string name, __Usual value) { IVarPut((object)o, name, value); return value; }

        public static __Symbol String2Symbol(string s) => new __Symbol(s);

        // ---- values ----
        public static string ValType(__Usual u)
        {
            switch (__Usual.ToObject(u))
            {
                case null: return "U";
                case string _: return "C";
                case int _: case long _: case double _: return "N";
                case bool _: return "L";
                case __Date _: return "D";
                case __Symbol _: return "#";
                case __Array _: return "A";
                default: return "O";
            }
        }

        public static bool IsNil(__Usual u) => u is null || u.IsNil;
        public static bool IsString(__Usual u) => __Usual.ToObject(u) is string;

        public static bool Empty(__Usual u)
        {
            switch (__Usual.ToObject(u))
            {
                case null: return true;
                case string s: return s.Trim(' ', '\t', '\r', '\n').Length == 0;
                case bool b: return !b;
                case __Date d: return d.IsEmpty;
                case __Array a: return a.Length == 0;
                case object o when u.IsNumber: return u.Num == 0;
                default: return false;
            }
        }

        public static uint Len(__Usual u)
        {
            object o = __Usual.ToObject(u);
            if (o is __Array a) return (uint)a.Length;
            return o == null ? 0u : (uint)((string)u).Length;
        }

        public static string AsString(__Usual u) => u is null ? "" : (string)u;

        public static string SubStr(__Usual s, __Usual start) => SubStr(s, start, __Usual._NIL);

        public static string SubStr(__Usual s, __Usual start, __Usual len)
        {
            string str = (string)s;
            long st = (long)start;
            if (st < 0) st = str.Length + st + 1;
            if (st <= 0) st = 1;
            if (st > str.Length) return "";
            long n = IsNil(len) ? str.Length - st + 1 : Math.Min((long)len, str.Length - st + 1);
            return n <= 0 ? "" : str.Substring((int)st - 1, (int)n);
        }

        public static string StrTran(__Usual s, __Usual find, __Usual repl)
        {
            string f = (string)find;
            return f.Length == 0 ? (string)s : ((string)s).Replace(f, (string)repl);
        }

        public static string Str(__Usual n) => Str(n, __Usual._NIL, __Usual._NIL);
        public static string Str(__Usual n, __Usual len) => Str(n, len, __Usual._NIL);

        public static string Str(__Usual n, __Usual len, __Usual dec)
        {
            double d = (double)n;
            bool isFloat = __Usual.ToObject(n) is double;
            int decimals = !IsNil(dec) ? (int)dec : IsNil(len) && isFloat ? 2 : 0;
            string s = Math.Round(d, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.InvariantCulture);
            int width = !IsNil(len) ? (int)len : isFloat ? 11 + decimals : 10;
            if (s.Length > width) return new string('*', width);
            return s.PadLeft(width);
        }

        public static __Usual Val(string s)
        {
            s = (s ?? "").Trim();
            int i = 0;
            while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.' || (i == 0 && (s[i] == '-' || s[i] == '+')))) i++;
            s = s.Substring(0, i);
            if (s.Length == 0 || s == "-" || s == "+") return 0;
            if (s.Contains(".")) return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0.0;
            return long.TryParse(s, out var l) ? l : 0;
        }

        public static __Usual Integer(__Usual n) => (long)Math.Truncate((double)n);

        // ---- dates: SetDateCountry(5) → dd.mm.yyyy ----
        public static __Date Today() => new __Date(DateTime.Today);
        public static __Date Date() => Today();

        /// <summary>
        /// Only country 5 gives dd.MM.yyyy here, and every other value falls back to MM/dd/yyyy,
        /// whereas the X# runtime gives most other SetDateCountry values a format of their own.
        /// </summary>
        private static string DateFormat => XSharp.RuntimeState.DateCountry == 5 ? "dd.MM.yyyy" : "MM/dd/yyyy";

        public static string DToC(__Usual d)
        {
            var date = (__Date)d;
            return date.Value.HasValue ? date.Value.Value.ToString(DateFormat, CultureInfo.InvariantCulture) : "  .  .    ";
        }

        public static __Date CToD(string s)
        {
            s = (s ?? "").Trim();
            string[] formats = { DateFormat, "d.M.yyyy", "d.M.yy", "dd/MM/yyyy" };
            if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt)) return new __Date(dt);
            return __Date.NullDate();
        }

        /// <summary>
        /// Tone ignores both arguments and makes no sound in this stub, unlike the X# function,
        /// which sounds the tone.
        /// </summary>
        public static void Tone(uint freq, uint duration) { }

        // ---- arrays ----
        public static __Usual AAdd(__Array a, __Usual v) { a.Items.Add(v); return v; }

        // ---- memory variables and macros ----
        internal static readonly Dictionary<string, __Usual> Memvars = new Dictionary<string, __Usual>(StringComparer.OrdinalIgnoreCase);

        public static __Usual MAssign(string name, __Usual value) { Memvars[(name ?? "").Trim()] = value; return value; }

        /// <summary>
        /// Evaluate here handles only the small grammar MacroEvaluator parses and raises an error
        /// on other expressions, while the X# macro compiler accepts full xBase expressions.
        /// </summary>
        public static __Usual Evaluate(string expr) => new MacroEvaluator(expr).Run();
    }
}

namespace XSharp.Core
{
    public static class Functions
    {
        public static string AllTrim(string s) => (s ?? "").Trim(' ');
        public static string RTrim(string s) => (s ?? "").TrimEnd(' ');
        /// <summary>
        /// Space caps the result at 100000 characters here; the X# function has no such cap.
        /// </summary>
        public static string Space(uint n) => new string(' ', (int)Math.Min(n, 100000));
        public static string Replicate(string s, uint n) => new StringBuilder().Insert(0, s ?? "", (int)n).ToString();
        public static string Upper(string s) => (s ?? "").ToUpper(CultureInfo.InvariantCulture);
        public static string Lower(string s) => (s ?? "").ToLower(CultureInfo.InvariantCulture);
        public static uint SLen(string s) => (uint)(s ?? "").Length;
        public static uint At(string find, string s) => string.IsNullOrEmpty(find) || s == null ? 0u : (uint)(s.IndexOf(find, StringComparison.Ordinal) + 1);
        public static string Time() => DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        public static bool IsDigit(string s) => !string.IsNullOrEmpty(s) && char.IsDigit(s[0]);
        public static string LTOC(bool b) => b ? "T" : "F";
        public static bool File(string name) => System.IO.File.Exists(name);
        public static string MemoRead(string name) => System.IO.File.Exists(name) ? System.IO.File.ReadAllText(name) : "";
        public static void SetEpoch(uint year) { XSharp.RuntimeState.Epoch = (int)year; }
        public static void SetDeleted(bool on) { XSharp.RuntimeState.Deleted = on; }
        public static void SetDateCountry(uint country) { XSharp.RuntimeState.DateCountry = (int)country; }
    }
}

namespace XSharp.VO
{
    public static class Functions
    {
        public static void Init1() { }
        public static void Exit() { }

        public static void ErrorDialog(Exception e)
        {
            // ErrorDialog here only writes the exception to standard error and passes its message
            // to VO.TextBox.Answer instead of opening the runtime's error dialog.
            Console.Error.WriteLine(e);
            global::VO.TextBox.Answer(null, "Error", e.Message);
        }
    }
}
