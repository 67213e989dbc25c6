using System.Collections.Generic;

namespace Fennotor.Common.Utils
{
    /// <summary>
    /// Applies its expressions to a text one after another, in the order they were added.
    /// </summary>
    public class Replacer
    {
        public List<ReplaceRegEx> Expressions { get; private set; }

        public Replacer()
        {
            Expressions = new List<ReplaceRegEx>();
        }

        public string ReplaceString(string text)
        {
            foreach (ReplaceRegEx expression in Expressions)
            {
                text = expression.Replace(text);
            }
            return text;
        }
    }
}
