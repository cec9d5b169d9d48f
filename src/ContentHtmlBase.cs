using System;
using System.Net;
using System.Text;

namespace NorviBex
{
    /// <summary>
    /// Base of the preprocessed Razor templates: Execute writes the page and GenerateString returns
    /// it.
    /// </summary>
    public abstract class ContentHtmlBase
    {
        StringBuilder output;

        public abstract void Execute();

        public void WriteLiteral(string text)
        {
            output.Append(text);
        }

        public void Write(object value)
        {
            output.Append(WebUtility.HtmlEncode(Convert.ToString(value)));
        }

        /// <summary>
        /// Each value is written as it is when its third item says it is a literal, and
        /// HTML-encoded otherwise.
        /// </summary>
        public void WriteAttribute(string name, string prefix, string suffix, params Tuple<string, object, bool>[] values)
        {
            output.Append(prefix);
            foreach (var value in values)
            {
                output.Append(value.Item1);
                if (value.Item3)
                {
                    output.Append(value.Item2);
                }
                else
                {
                    Write(value.Item2);
                }
            }
            output.Append(suffix);
        }

        public string GenerateString()
        {
            output = new StringBuilder();
            Execute();
            return output.ToString();
        }
    }
}
