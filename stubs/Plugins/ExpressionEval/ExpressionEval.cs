// Stand-in for the ExpressionEvaluation library's evaluator (the rest of the library is in src/ExpressionEvaluation): parses and computes a formula.
using System;
using System.Globalization;

namespace ExpressionEvaluation
{
    /// <summary>
    /// Evaluates Expression, a formula such as "(3-1)*5+10" or "300/60" (the data tables' formulas, their
    /// names replaced by numbers first). The result is dynamic, so callers take it as float, double or
    /// object: it is a long when the formula is whole numbers joined by +, -, *, % (and unary minus), a
    /// double as soon as a number has a fraction or exponent or a division is involved.
    ///
    /// Grammar, loosest first: + - ; * / % ; unary - + ; numbers and ( ... ). Anything else throws a
    /// FormatException naming the position.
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
            object value = ParseAdditive();
            SkipSpaces();
            if (pos < text.Length)
            {
                throw Error("unexpected '" + text[pos] + "'");
            }
            return value;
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
            return ParsePrimary();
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
                object inner = ParseAdditive();
                Expect(")");
                return inner;
            }
            if (char.IsDigit(c) || c == '.')
            {
                return ParseNumber();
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

        private static double ToDouble(object value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private void SkipSpaces()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        // Consumes token when it comes next.
        private bool Take(string token)
        {
            SkipSpaces();
            if (string.CompareOrdinal(text, pos, token, 0, token.Length) != 0)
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
