using System.Text.RegularExpressions;

namespace Fennotor.Common.Utils
{
    /// <summary>
    /// One rule of a Replacer: every match of the pattern is replaced; the replacement can use
    /// group references such as $1.
    /// </summary>
    public class ReplaceRegEx
    {
        private readonly Regex regex;
        private readonly string replacement;

        public ReplaceRegEx(string pattern, string replacement)
        {
            this.regex = new Regex(pattern);
            this.replacement = replacement;
        }

        public string Replace(string text)
        {
            return regex.Replace(text, replacement);
        }
    }
}
