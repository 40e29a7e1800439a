// Stand-in for the ExpressionEvaluation library's evaluator (the rest of the library is in src/ExpressionEvaluation): parses and computes a formula.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ExpressionEvaluation
{
    /// <summary>
    /// Evaluates Expression, a formula such as "(3-1)*5+10" or "300/60". The result is dynamic,
    /// so callers take it as float, double or object: it is a long when the formula is whole
    /// numbers joined by +, -, *, % (and unary minus), a double as soon as a number has a
    /// fraction or exponent or a division, power or function is involved, and a bool for a
    /// comparison or logical operator.
    ///
    /// Grammar, loosest first: || ; &amp;&amp; ; == != ; &lt; &lt;= &gt; &gt;= ; + - ; * / % ;
    /// unary - + ! ; ^ (power, right-associative) ; numbers, true, false, ( ... ) and the
    /// functions abs, ceiling (ceil), floor, round, truncate, max, min, pow, sqrt, exp, log
    /// (natural, or log(x, base)), log10, sin, cos, tan, sign, written in any case. Anything else
    /// throws a FormatException naming the position.
    /// </summary>
    public class ExpressionEval : IExpression
    {
        private string text;
        private int pos;

        public string Expression { get; set; }

        public dynamic Evaluate()
        {
            text = Expression ?? string.Empty;
            pos = 0;
            object value = ParseOr();
            SkipSpaces();
            if (pos < text.Length)
            {
                throw Error("unexpected '" + text[pos] + "'");
            }
            return value;
        }

        private object ParseOr()
        {
            object left = ParseAnd();
            while (Take("||"))
            {
                object right = ParseAnd();
                left = ToBool(left) || ToBool(right);
            }
            return left;
        }

        private object ParseAnd()
        {
            object left = ParseEquality();
            while (Take("&&"))
            {
                object right = ParseEquality();
                left = ToBool(left) && ToBool(right);
            }
            return left;
        }

        private object ParseEquality()
        {
            object left = ParseRelation();
            while (true)
            {
                if (Take("=="))
                {
                    left = AreEqual(left, ParseRelation());
                }
                else if (Take("!="))
                {
                    left = !AreEqual(left, ParseRelation());
                }
                else
                {
                    return left;
                }
            }
        }

        private object ParseRelation()
        {
            object left = ParseAdditive();
            while (true)
            {
                if (Take("<="))
                {
                    left = ToDouble(left) <= ToDouble(ParseAdditive());
                }
                else if (Take(">="))
                {
                    left = ToDouble(left) >= ToDouble(ParseAdditive());
                }
                else if (Take("<"))
                {
                    left = ToDouble(left) < ToDouble(ParseAdditive());
                }
                else if (Take(">"))
                {
                    left = ToDouble(left) > ToDouble(ParseAdditive());
                }
                else
                {
                    return left;
                }
            }
        }

        private object ParseAdditive()
        {
            object left = ParseMultiplicative();
            while (true)
            {
                if (Take("+"))
                {
                    left = Arithmetic('+', left, ParseMultiplicative());
                }
                else if (Take("-"))
                {
                    left = Arithmetic('-', left, ParseMultiplicative());
                }
                else
                {
                    return left;
                }
            }
        }

        private object ParseMultiplicative()
        {
            object left = ParseUnary();
            while (true)
            {
                if (Take("*"))
                {
                    left = Arithmetic('*', left, ParseUnary());
                }
                else if (Take("/"))
                {
                    left = ToDouble(left) / ToDouble(ParseUnary());
                }
                else if (Take("%"))
                {
                    left = Arithmetic('%', left, ParseUnary());
                }
                else
                {
                    return left;
                }
            }
        }

        private object ParseUnary()
        {
            if (Take("-"))
            {
                object operand = ParseUnary();
                if (operand is long)
                {
                    return -(long)operand;
                }
                return -ToDouble(operand);
            }
            if (Take("+"))
            {
                return ParseUnary();
            }
            if (Peek('!') && !PeekAt(1, '='))
            {
                pos++;
                return !ToBool(ParseUnary());
            }
            return ParsePower();
        }

        private object ParsePower()
        {
            object left = ParsePrimary();
            if (Take("^"))
            {
                object right = ParseUnary();
                return Math.Pow(ToDouble(left), ToDouble(right));
            }
            return left;
        }

        private object ParsePrimary()
        {
            SkipSpaces();
            if (pos >= text.Length)
            {
                throw Error("unexpected end");
            }
            char c = text[pos];
            if (c == '(')
            {
                pos++;
                object inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (char.IsDigit(c) || c == '.')
            {
                return ParseNumber();
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
                {
                    pos++;
                }
                string name = text.Substring(start, pos - start).ToLowerInvariant();
                if (name == "true")
                {
                    return true;
                }
                if (name == "false")
                {
                    return false;
                }
                if (!Peek('('))
                {
                    pos = start;
                    throw Error("unknown name '" + name + "'");
                }
                List<double> args = new List<double>();
                Expect("(");
                if (!Take(")"))
                {
                    do
                    {
                        args.Add(ToDouble(ParseOr()));
                    }
                    while (Take(","));
                    Expect(")");
                }
                return CallFunction(name, args, start);
            }
            throw Error("unexpected '" + c + "'");
        }

        private object ParseNumber()
        {
            int start = pos;
            bool whole = true;
            while (pos < text.Length && char.IsDigit(text[pos]))
            {
                pos++;
            }
            if (pos < text.Length && text[pos] == '.')
            {
                whole = false;
                pos++;
                while (pos < text.Length && char.IsDigit(text[pos]))
                {
                    pos++;
                }
            }
            if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
            {
                int mark = pos;
                pos++;
                if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
                {
                    pos++;
                }
                if (pos < text.Length && char.IsDigit(text[pos]))
                {
                    whole = false;
                    while (pos < text.Length && char.IsDigit(text[pos]))
                    {
                        pos++;
                    }
                }
                else
                {
                    pos = mark;
                }
            }
            string literal = text.Substring(start, pos - start);
            long integer;
            if (whole && long.TryParse(literal, NumberStyles.None, CultureInfo.InvariantCulture, out integer))
            {
                return integer;
            }
            double number;
            if (!double.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                pos = start;
                throw Error("bad number '" + literal + "'");
            }
            return number;
        }

        private object CallFunction(string name, List<double> args, int at)
        {
            switch (name)
            {
                case "abs": return Math.Abs(Arg(args, 1, name, at)[0]);
                case "ceil":
                case "ceiling": return Math.Ceiling(Arg(args, 1, name, at)[0]);
                case "floor": return Math.Floor(Arg(args, 1, name, at)[0]);
                case "truncate": return Math.Truncate(Arg(args, 1, name, at)[0]);
                case "round":
                    if (args.Count == 2)
                    {
                        return Math.Round(args[0], (int)args[1], MidpointRounding.AwayFromZero);
                    }
                    return Math.Round(Arg(args, 1, name, at)[0], MidpointRounding.AwayFromZero);
                case "max": return Math.Max(Arg(args, 2, name, at)[0], args[1]);
                case "min": return Math.Min(Arg(args, 2, name, at)[0], args[1]);
                case "pow": return Math.Pow(Arg(args, 2, name, at)[0], args[1]);
                case "sqrt": return Math.Sqrt(Arg(args, 1, name, at)[0]);
                case "exp": return Math.Exp(Arg(args, 1, name, at)[0]);
                case "log":
                    if (args.Count == 2)
                    {
                        return Math.Log(args[0], args[1]);
                    }
                    return Math.Log(Arg(args, 1, name, at)[0]);
                case "log10": return Math.Log10(Arg(args, 1, name, at)[0]);
                case "sin": return Math.Sin(Arg(args, 1, name, at)[0]);
                case "cos": return Math.Cos(Arg(args, 1, name, at)[0]);
                case "tan": return Math.Tan(Arg(args, 1, name, at)[0]);
                case "sign": return (double)Math.Sign(Arg(args, 1, name, at)[0]);
            }
            pos = at;
            throw Error("unknown function '" + name + "'");
        }

        private List<double> Arg(List<double> args, int count, string name, int at)
        {
            if (args.Count != count)
            {
                pos = at;
                throw Error(name + " takes " + count + " argument(s)");
            }
            return args;
        }

        private static object Arithmetic(char op, object left, object right)
        {
            if (left is long && right is long)
            {
                long a = (long)left;
                long b = (long)right;
                try
                {
                    switch (op)
                    {
                        case '+': return checked(a + b);
                        case '-': return checked(a - b);
                        case '*': return checked(a * b);
                        case '%':
                            if (b != 0)
                            {
                                return a % b;
                            }
                            break;
                    }
                }
                catch (OverflowException)
                {
                }
            }
            double x = ToDouble(left);
            double y = ToDouble(right);
            switch (op)
            {
                case '+': return x + y;
                case '-': return x - y;
                case '*': return x * y;
                default: return x % y;
            }
        }

        private static bool AreEqual(object left, object right)
        {
            if (left is bool || right is bool)
            {
                return ToBool(left) == ToBool(right);
            }
            return ToDouble(left) == ToDouble(right);
        }

        private static double ToDouble(object value)
        {
            if (value is bool)
            {
                return (bool)value ? 1.0 : 0.0;
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static bool ToBool(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            return ToDouble(value) != 0.0;
        }

        private void SkipSpaces()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        private bool Peek(char c)
        {
            SkipSpaces();
            return pos < text.Length && text[pos] == c;
        }

        private bool PeekAt(int offset, char c)
        {
            return pos + offset < text.Length && text[pos + offset] == c;
        }

        /// <summary>
        /// Consumes token when it comes next. A one-character comparison or logical token is not
        /// taken out of a two-character one ("&lt;" out of "&lt;=", "&amp;" alone never).
        /// </summary>
        private bool Take(string token)
        {
            SkipSpaces();
            if (string.CompareOrdinal(text, pos, token, 0, token.Length) != 0)
            {
                return false;
            }
            if (token.Length == 1 && (token == "<" || token == ">") && PeekAt(1, '='))
            {
                return false;
            }
            pos += token.Length;
            return true;
        }

        private void Expect(string token)
        {
            if (!Take(token))
            {
                throw Error("'" + token + "' expected");
            }
        }

        private FormatException Error(string what)
        {
            return new FormatException(string.Format("ExpressionEval: {0} at {1} in \"{2}\"", what, pos, text));
        }
    }
}
