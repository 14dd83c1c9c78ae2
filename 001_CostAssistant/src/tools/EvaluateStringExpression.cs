/*
 * A recursive-descent parser with one method per precedence level. The methods share one read
 * position over the text after spaces are removed. Multiplication and division bind tighter than
 * addition and subtraction, and operators of the same level group from the left. Eval accepts a
 * result only when the parse has used up the whole text.
 */
using System;
using System.Globalization;

namespace costassistant.tools
{
    /// <summary>
    /// 计算式求值：数字（可带小数）、+ - * /、括号，先乘除后加减。其他任何内容都抛出异常。
    /// Works in decimal, so "3.3*3" gives 9.9 and not 9.899999999999999.
    /// </summary>
    public class EvaluateStringExpression
    {
        private readonly string text;
        private int pos;

        private EvaluateStringExpression(string text)
        {
            this.text = text;
        }

        public static decimal Eval(string expression)
        {
            // Only spaces are removed. A tab or any other character stops the scan, and the call
            // ends in a FormatException.
            EvaluateStringExpression e = new EvaluateStringExpression(expression.Replace(" ", ""));
            decimal result = e.sum();
            // Leftover text is rejected. In "2)3" the parse stops at ')' with 2, so this check
            // throws.
            if (e.pos != e.text.Length)
            {
                throw new FormatException("计算式有误：" + expression);
            }
            return result;
        }

        private char peek()
        {
            // '\0' marks the end of the text. It matches no operator, bracket or digit, so every
            // loop stops there.
            return pos < text.Length ? text[pos] : '\0';
        }

        // sum = product { (+|-) product }
        private decimal sum()
        {
            decimal value = product();
            while (peek() == '+' || peek() == '-')
            {
                // Grouping from the left: "8-2-1" gives (8-2)-1 = 5.
                value = text[pos++] == '+' ? value + product() : value - product();
            }
            return value;
        }

        // product = factor { (*|/) factor }; dividing by 0 throws
        private decimal product()
        {
            decimal value = factor();
            while (peek() == '*' || peek() == '/')
            {
                // "8/2*2" gives 8. Dividing a decimal by zero throws DivideByZeroException.
                value = text[pos++] == '*' ? value * factor() : value / factor();
            }
            return value;
        }

        // factor = -factor | +factor | ( sum ) | number
        private decimal factor()
        {
            if (peek() == '-' || peek() == '+')
            {
                // Signs can nest: "--2" gives 2, and in "-2*3" the sign binds to 2 before the
                // product.
                return text[pos++] == '-' ? -factor() : factor();
            }
            if (peek() == '(')
            {
                pos++;
                decimal value = sum();
                if (peek() != ')')
                {
                    throw new FormatException("缺少右括号");
                }
                pos++;
                return value;
            }
            int start = pos;
            // The scan accepts any run of digits and dots. "1.2.3" is taken whole and fails in
            // Parse, and an empty run, as in "2+" or "", parses "" and throws.
            while (char.IsDigit(peek()) || peek() == '.')
            {
                pos++;
            }
            // Invariant culture means only '.' is a decimal point; a comma stops the number.
            return decimal.Parse(text.Substring(start, pos - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }
    }
}
