// Stand-in for the X# macro compiler: evaluates the small xBase expressions KODY builds
// (memvars from MAssign, literals, = == != < > <= >= $ + -, UPPER/LOWER/DTOC/LTOC/ALLTRIM/...).
using System;
using System.Globalization;
using RTF = XSharp.RT.Functions;
using CoreF = XSharp.Core.Functions;

namespace XSharp.RT
{
    internal sealed class MacroEvaluator
    {
        private readonly string s;
        private int p;

        internal MacroEvaluator(string expr) { s = expr ?? ""; }

        internal __Usual Run()
        {
            __Usual v = Comparison();
            Skip();
            if (p < s.Length) throw Error("unexpected '" + s.Substring(p) + "'");
            return v;
        }

        private Exception Error(string why) => new InvalidOperationException("Macro error in '" + s + "': " + why);

        private void Skip() { while (p < s.Length && char.IsWhiteSpace(s[p])) p++; }

        private bool Take(string tok)
        {
            Skip();
            if (string.Compare(s, p, tok, 0, tok.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            p += tok.Length;
            return true;
        }

        private __Usual Comparison()
        {
            __Usual a = Additive();
            // Unlike the X# macro compiler, this evaluator has no .AND., .OR., * or /, and takes
            // at most one comparison per level; a second comparison operator is left unread, so
            // Run or the closing parenthesis check throws.
            foreach (string op in new[] { "==", "!=", "<>", "<=", ">=", "=", "<", ">", "$", "#" })
            {
                if (!Take(op)) continue;
                __Usual b = Additive();
                switch (op)
                {
                    case "==": return a == b;
                    case "=": return __Usual.__InexactEquals(a, b);
                    case "!=": case "<>": case "#": return __Usual.__InexactNotEquals(a, b);
                    case "<": return a < b;
                    case ">": return a > b;
                    case "<=": return a <= b;
                    case ">=": return a >= b;
                    case "$": return ((string)b).IndexOf((string)a, StringComparison.Ordinal) >= 0;
                }
            }
            return a;
        }

        private __Usual Additive()
        {
            __Usual a = Unary();
            while (true)
            {
                if (Take("+")) a = a + Unary();
                else if (Take("-")) a = a - Unary();
                else return a;
            }
        }

        private __Usual Unary()
        {
            if (Take("!")) return !(bool)Unary();
            if (Take("-")) return -Unary();
            return Primary();
        }

        private __Usual Primary()
        {
            Skip();
            if (p >= s.Length) throw Error("missing operand");
            char c = s[p];
            if (c == '(') { p++; __Usual v = Comparison(); if (!Take(")")) throw Error("missing )"); return v; }
            if (c == '\'' || c == '"' || c == '[')
            {
                int end = s.IndexOf(c == '[' ? ']' : c, p + 1);
                if (end < 0) throw Error("unterminated string");
                string str = s.Substring(p + 1, end - p - 1);
                p = end + 1;
                return str;
            }
            if (Take(".T.")) return true;
            if (Take(".F.")) return false;
            if (char.IsDigit(c) || c == '.')
            {
                int st = p;
                while (p < s.Length && (char.IsDigit(s[p]) || s[p] == '.')) p++;
                string num = s.Substring(st, p - st);
                if (num.Contains(".")) return double.Parse(num, CultureInfo.InvariantCulture);
                return long.Parse(num, CultureInfo.InvariantCulture);
            }
            if (char.IsLetter(c) || c == '_')
            {
                int st = p;
                while (p < s.Length && (char.IsLetterOrDigit(s[p]) || s[p] == '_')) p++;
                string name = s.Substring(st, p - st);
                if (Take("("))
                {
                    var args = new System.Collections.Generic.List<__Usual>();
                    if (!Take(")"))
                    {
                        do args.Add(Comparison()); while (Take(","));
                        if (!Take(")")) throw Error("missing )");
                    }
                    return Call(name.ToUpperInvariant(), args);
                }
                if (name.Equals("NIL", StringComparison.OrdinalIgnoreCase)) return __Usual._NIL;
                if (RTF.Memvars.TryGetValue(name, out var mv)) return mv;
                throw Error("variable does not exist: " + name);
            }
            throw Error("unexpected '" + c + "'");
        }

        private static __Usual Call(string name, System.Collections.Generic.List<__Usual> a)
        {
            __Usual Arg(int i) => i < a.Count ? a[i] : __Usual._NIL;
            switch (name)
            {
                case "UPPER": return CoreF.Upper(Arg(0));
                case "LOWER": return CoreF.Lower(Arg(0));
                case "ALLTRIM": return CoreF.AllTrim(Arg(0));
                case "TRIM": case "RTRIM": return CoreF.RTrim(Arg(0));
                case "DTOC": return RTF.DToC(Arg(0));
                case "CTOD": return RTF.CToD(Arg(0));
                case "LTOC": return CoreF.LTOC(Arg(0));
                case "STR": return RTF.Str(Arg(0), Arg(1), Arg(2));
                case "VAL": return RTF.Val(Arg(0));
                case "LEN": return RTF.Len(Arg(0));
                case "SUBSTR": return RTF.SubStr(Arg(0), Arg(1), Arg(2));
                // Only the functions listed above can be called; any other name throws here,
                // whereas the X# macro compiler can call any function in scope.
                default: throw new InvalidOperationException("Macro error: unknown function " + name);
            }
        }
    }
}
