// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// Formulas: parsing and evaluating expressions such as sum(A1:B3)*2, and moving their references when
// columns or rows are inserted or deleted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AxCELL50LibU
{
    internal static class Formula
    {
        private static readonly Regex ReferencePattern = new Regex(
            @"(?<![A-Za-z0-9_.$])(\$?)([A-Za-z]{1,3})(\$?)(\d+)(?::(\$?)([A-Za-z]{1,3})(\$?)(\d+))?(?![A-Za-z0-9_(])",
            RegexOptions.Compiled);

        private static readonly string[] Functions =
        {
            "SUM", "AVERAGE", "AVG", "MAX", "MIN", "COUNT", "ABS", "ROUND", "INT", "SQRT", "IF", "AND", "OR", "NOT",
        };

        /// <summary>The column letters of a 1-based column: 1 A, 26 Z, 27 AA.</summary>
        public static string ColumnName(int col)
        {
            StringBuilder name = new StringBuilder();
            while (col > 0)
            {
                int rest = (col - 1) % 26;
                name.Insert(0, (char)('A' + rest));
                col = (col - 1) / 26;
            }
            return name.ToString();
        }

        public static int ColumnIndex(string letters)
        {
            int col = 0;
            foreach (char c in letters.ToUpperInvariant())
            {
                col = col * 26 + (c - 'A' + 1);
            }
            return col;
        }

        /// <summary>Formula text without a leading '='.</summary>
        public static string Normalize(string text)
        {
            text = (text ?? "").Trim();
            return text.StartsWith("=") ? text.Substring(1).Trim() : text;
        }

        /// <summary>True when the text parses as a formula.</summary>
        public static bool IsValid(string text)
        {
            try
            {
                Parser parser = new Parser(Normalize(text), null);
                parser.ParseAll(false);
                return true;
            }
            catch (FormulaException)
            {
                return false;
            }
        }

        /// <summary>Rewrites the references of a formula after inserting (count above 0) or deleting columns or rows.</summary>
        public static string ShiftReferences(string formula, bool cols, int start, int count)
        {
            return ReferencePattern.Replace(formula, match =>
            {
                int c1 = ColumnIndex(match.Groups[2].Value);
                int r1 = int.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture);
                bool isRange = match.Groups[6].Success;
                int c2 = isRange ? ColumnIndex(match.Groups[6].Value) : c1;
                int r2 = isRange ? int.Parse(match.Groups[8].Value, CultureInfo.InvariantCulture) : r1;
                int a = cols ? c1 : r1;
                int b = cols ? c2 : r2;
                if (!Shift.Range(ref a, ref b, start, count))
                {
                    return "#REF!";
                }
                if (cols)
                {
                    c1 = a;
                    c2 = b;
                }
                else
                {
                    r1 = a;
                    r2 = b;
                }
                string text = match.Groups[1].Value + ColumnName(c1) + match.Groups[3].Value + r1;
                if (isRange)
                {
                    text += ":" + match.Groups[5].Value + ColumnName(c2) + match.Groups[7].Value + r2;
                }
                return text;
            });
        }

        /// <summary>Moves every reference by a column and row offset (used when pasting a formula elsewhere).</summary>
        public static string Offset(string formula, int dCol, int dRow)
        {
            return ReferencePattern.Replace(formula, match =>
            {
                string one(string colAbs, string letters, string rowAbs, string digits)
                {
                    int col = ColumnIndex(letters);
                    int row = int.Parse(digits, CultureInfo.InvariantCulture);
                    if (colAbs.Length == 0)
                    {
                        col = Math.Max(1, col + dCol);
                    }
                    if (rowAbs.Length == 0)
                    {
                        row = Math.Max(1, row + dRow);
                    }
                    return colAbs + ColumnName(col) + rowAbs + row;
                }
                string text = one(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value);
                if (match.Groups[6].Success)
                {
                    text += ":" + one(match.Groups[5].Value, match.Groups[6].Value, match.Groups[7].Value, match.Groups[8].Value);
                }
                return text;
            });
        }

        /// <summary>Evaluates a formula; the result is a double, a string or a FormulaError.</summary>
        public static object Evaluate(string formula, Func<int, int, object> cellValue)
        {
            try
            {
                Parser parser = new Parser(Normalize(formula), cellValue);
                return parser.ParseAll(true);
            }
            catch (FormulaException error)
            {
                return new FormulaError(error.Message);
            }
        }

        public static string Format(object value)
        {
            if (value is double)
            {
                double number = (double)value;
                if (double.IsNaN(number) || double.IsInfinity(number))
                {
                    return "#NUM!";
                }
                return Math.Round(number, 10).ToString("G15", CultureInfo.InvariantCulture);
            }
            return value == null ? "" : value.ToString();
        }

        public static bool TryNumber(string text, out double number)
        {
            return double.TryParse((text ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        private sealed class FormulaException : Exception
        {
            public FormulaException(string message) : base(message)
            {
            }
        }

        /// <summary>A range argument: the values of every cell in it, row by row.</summary>
        private sealed class RangeValue
        {
            public readonly List<object> Values = new List<object>();
        }

        /// <summary>
        /// Recursive descent over the text: comparison, then + - &amp;, then * /, then ^, then unary minus,
        /// then numbers, strings, references, ranges, functions and brackets. With no cell source it only
        /// checks the syntax.
        /// </summary>
        private sealed class Parser
        {
            private readonly string _text;
            private readonly Func<int, int, object> _cellValue;
            private int _pos;

            public Parser(string text, Func<int, int, object> cellValue)
            {
                _text = text;
                _cellValue = cellValue;
            }

            private bool Evaluating
            {
                get { return _cellValue != null; }
            }

            public object ParseAll(bool evaluate)
            {
                if (_text.Length == 0)
                {
                    throw new FormulaException("#VALUE!");
                }
                object value = Comparison();
                SkipSpaces();
                if (_pos < _text.Length)
                {
                    throw new FormulaException("#NAME?");
                }
                if (value is RangeValue)
                {
                    RangeValue range = (RangeValue)value;
                    return range.Values.Count > 0 ? range.Values[0] : 0.0;
                }
                return value;
            }

            private void SkipSpaces()
            {
                while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                {
                    _pos++;
                }
            }

            private bool Accept(string token)
            {
                SkipSpaces();
                if (string.CompareOrdinal(_text, _pos, token, 0, token.Length) == 0)
                {
                    _pos += token.Length;
                    return true;
                }
                return false;
            }

            private object Comparison()
            {
                object left = Additive();
                while (true)
                {
                    string op = null;
                    foreach (string candidate in new[] { "<=", ">=", "<>", "=", "<", ">" })
                    {
                        if (Accept(candidate))
                        {
                            op = candidate;
                            break;
                        }
                    }
                    if (op == null)
                    {
                        return left;
                    }
                    object right = Additive();
                    if (!Evaluating)
                    {
                        continue;
                    }
                    int order;
                    object a = Single(left);
                    object b = Single(right);
                    if (a is double && b is double)
                    {
                        order = ((double)a).CompareTo((double)b);
                    }
                    else
                    {
                        order = string.Compare(Formula.Format(a), Formula.Format(b), StringComparison.OrdinalIgnoreCase);
                    }
                    bool result = op == "=" ? order == 0 : op == "<>" ? order != 0 : op == "<" ? order < 0
                        : op == ">" ? order > 0 : op == "<=" ? order <= 0 : order >= 0;
                    left = result ? 1.0 : 0.0;
                }
            }

            private object Additive()
            {
                object left = Multiplicative();
                while (true)
                {
                    if (Accept("+"))
                    {
                        object right = Multiplicative();
                        left = Evaluating ? (object)(Number(left) + Number(right)) : null;
                    }
                    else if (Accept("-"))
                    {
                        object right = Multiplicative();
                        left = Evaluating ? (object)(Number(left) - Number(right)) : null;
                    }
                    else if (Accept("&"))
                    {
                        object right = Multiplicative();
                        left = Evaluating ? Formula.Format(Single(left)) + Formula.Format(Single(right)) : null;
                    }
                    else
                    {
                        return left;
                    }
                }
            }

            private object Multiplicative()
            {
                object left = Power();
                while (true)
                {
                    if (Accept("*"))
                    {
                        object right = Power();
                        left = Evaluating ? (object)(Number(left) * Number(right)) : null;
                    }
                    else if (Accept("/"))
                    {
                        object right = Power();
                        if (Evaluating)
                        {
                            double divisor = Number(right);
                            if (divisor == 0)
                            {
                                throw new FormulaException("#DIV/0!");
                            }
                            left = Number(left) / divisor;
                        }
                    }
                    else
                    {
                        return left;
                    }
                }
            }

            private object Power()
            {
                object left = Unary();
                if (Accept("^"))
                {
                    object right = Power();
                    return Evaluating ? (object)Math.Pow(Number(left), Number(right)) : null;
                }
                return left;
            }

            private object Unary()
            {
                if (Accept("-"))
                {
                    object value = Unary();
                    return Evaluating ? (object)(-Number(value)) : null;
                }
                if (Accept("+"))
                {
                    return Unary();
                }
                return Primary();
            }

            private object Primary()
            {
                SkipSpaces();
                if (_pos >= _text.Length)
                {
                    throw new FormulaException("#VALUE!");
                }
                char c = _text[_pos];
                if (c == '(')
                {
                    _pos++;
                    object value = Comparison();
                    if (!Accept(")"))
                    {
                        throw new FormulaException("#VALUE!");
                    }
                    return value;
                }
                if (c == '"')
                {
                    int end = _text.IndexOf('"', _pos + 1);
                    if (end < 0)
                    {
                        throw new FormulaException("#VALUE!");
                    }
                    string text = _text.Substring(_pos + 1, end - _pos - 1);
                    _pos = end + 1;
                    return text;
                }
                if (char.IsDigit(c) || c == '.')
                {
                    int start = _pos;
                    while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                    {
                        _pos++;
                    }
                    if (_pos < _text.Length && (_text[_pos] == 'e' || _text[_pos] == 'E'))
                    {
                        _pos++;
                        if (_pos < _text.Length && (_text[_pos] == '+' || _text[_pos] == '-'))
                        {
                            _pos++;
                        }
                        while (_pos < _text.Length && char.IsDigit(_text[_pos]))
                        {
                            _pos++;
                        }
                    }
                    double number;
                    if (!double.TryParse(_text.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        throw new FormulaException("#VALUE!");
                    }
                    return number;
                }
                if (char.IsLetter(c) || c == '$')
                {
                    return NameOrReference();
                }
                throw new FormulaException("#NAME?");
            }

            private object NameOrReference()
            {
                Match match = ReferencePattern.Match(_text, _pos);
                if (match.Success && match.Index == _pos)
                {
                    _pos += match.Length;
                    if (!Evaluating)
                    {
                        return null;
                    }
                    int c1 = ColumnIndex(match.Groups[2].Value);
                    int r1 = int.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture);
                    if (!match.Groups[6].Success)
                    {
                        return CellValue(c1, r1);
                    }
                    int c2 = ColumnIndex(match.Groups[6].Value);
                    int r2 = int.Parse(match.Groups[8].Value, CultureInfo.InvariantCulture);
                    RangeValue range = new RangeValue();
                    for (int row = Math.Min(r1, r2); row <= Math.Max(r1, r2); row++)
                    {
                        for (int col = Math.Min(c1, c2); col <= Math.Max(c1, c2); col++)
                        {
                            range.Values.Add(CellValue(col, row));
                        }
                    }
                    return range;
                }
                int start = _pos;
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_'))
                {
                    _pos++;
                }
                string name = _text.Substring(start, _pos - start).ToUpperInvariant();
                if (!Accept("("))
                {
                    if (name == "TRUE")
                    {
                        return 1.0;
                    }
                    if (name == "FALSE")
                    {
                        return 0.0;
                    }
                    throw new FormulaException("#NAME?");
                }
                if (Array.IndexOf(Functions, name) < 0)
                {
                    throw new FormulaException("#NAME?");
                }
                List<object> args = new List<object>();
                if (!Accept(")"))
                {
                    do
                    {
                        args.Add(Comparison());
                    }
                    while (Accept(","));
                    if (!Accept(")"))
                    {
                        throw new FormulaException("#VALUE!");
                    }
                }
                return Evaluating ? Call(name, args) : null;
            }

            private object CellValue(int col, int row)
            {
                object value = _cellValue(col, row);
                FormulaError error = value as FormulaError;
                if (error != null)
                {
                    throw new FormulaException(error.Code);
                }
                return value;
            }

            private static object Single(object value)
            {
                RangeValue range = value as RangeValue;
                if (range != null)
                {
                    return range.Values.Count > 0 ? range.Values[0] : null;
                }
                return value;
            }

            private static double Number(object value)
            {
                value = Single(value);
                if (value == null)
                {
                    return 0;
                }
                if (value is double)
                {
                    return (double)value;
                }
                string text = value.ToString();
                if (text.Length == 0)
                {
                    return 0;
                }
                double number;
                if (TryNumber(text, out number))
                {
                    return number;
                }
                throw new FormulaException("#VALUE!");
            }

            /// <summary>The numbers among the arguments, ranges flattened; text in ranges is skipped.</summary>
            private static List<double> Numbers(List<object> args)
            {
                List<double> numbers = new List<double>();
                foreach (object arg in args)
                {
                    RangeValue range = arg as RangeValue;
                    if (range == null)
                    {
                        numbers.Add(Number(arg));
                        continue;
                    }
                    foreach (object value in range.Values)
                    {
                        double number;
                        if (value is double)
                        {
                            numbers.Add((double)value);
                        }
                        else if (value != null && TryNumber(value.ToString(), out number))
                        {
                            numbers.Add(number);
                        }
                    }
                }
                return numbers;
            }

            private static object Call(string name, List<object> args)
            {
                List<double> numbers;
                switch (name)
                {
                    case "SUM":
                        double sum = 0;
                        foreach (double n in Numbers(args))
                        {
                            sum += n;
                        }
                        return sum;
                    case "AVERAGE":
                    case "AVG":
                        numbers = Numbers(args);
                        if (numbers.Count == 0)
                        {
                            throw new FormulaException("#DIV/0!");
                        }
                        double total = 0;
                        numbers.ForEach(n => total += n);
                        return total / numbers.Count;
                    case "MAX":
                        numbers = Numbers(args);
                        return numbers.Count == 0 ? 0.0 : numbers.Max();
                    case "MIN":
                        numbers = Numbers(args);
                        return numbers.Count == 0 ? 0.0 : numbers.Min();
                    case "COUNT":
                        return (double)Numbers(args).Count;
                    case "ABS":
                        return Math.Abs(Number(Arg(args, 0)));
                    case "ROUND":
                        int digits = args.Count > 1 ? (int)Number(args[1]) : 0;
                        return Math.Round(Number(Arg(args, 0)), Math.Max(0, Math.Min(15, digits)), MidpointRounding.AwayFromZero);
                    case "INT":
                        return Math.Floor(Number(Arg(args, 0)));
                    case "SQRT":
                        return Math.Sqrt(Number(Arg(args, 0)));
                    case "IF":
                        bool condition = Number(Arg(args, 0)) != 0;
                        object chosen = condition ? Arg(args, 1) : (args.Count > 2 ? args[2] : (object)0.0);
                        return Single(chosen) ?? 0.0;
                    case "AND":
                        return Numbers(args).TrueForAll(n => n != 0) ? 1.0 : 0.0;
                    case "OR":
                        return Numbers(args).Exists(n => n != 0) ? 1.0 : 0.0;
                    case "NOT":
                        return Number(Arg(args, 0)) == 0 ? 1.0 : 0.0;
                }
                throw new FormulaException("#NAME?");
            }

            private static object Arg(List<object> args, int index)
            {
                if (index >= args.Count)
                {
                    throw new FormulaException("#VALUE!");
                }
                return args[index];
            }
        }
    }

    /// <summary>The result of a formula that cannot be computed, shown as its code (#VALUE!, #REF! …).</summary>
    internal sealed class FormulaError
    {
        public readonly string Code;

        public FormulaError(string code)
        {
            Code = code;
        }

        public override string ToString()
        {
            return Code;
        }
    }
}
