/*
 * Joins the lines of a Lua script into one tab-separated string, dropping blank lines and lines
 * whose first non-space characters are "--".
 */
using System.Text;

namespace Bravevia.Phoenix.MotionControl.Infrastructure
{
    internal static class StringExtension
    {
        private static readonly StringBuilder luaBuilder = new StringBuilder();

        public static string ReplaceLuaComment(this string[] strings)
        {
            // Shared across calls and cleared at the start of each one, so earlier output does not
            // carry over.
            luaBuilder.Clear();
            foreach (var str in strings)
            {
                if (!string.IsNullOrWhiteSpace(str) && !str.TrimStart().StartsWith("--")) //非空，不是注释
                {
                        luaBuilder.Append(str + "\t");
                }
            }
            // Example: {"a=1", "  -- x", "", "b=2"} gives "a=1\tb=2\t", with a tab after the last
            // kept line as well.
            return luaBuilder.ToString();
        }
    }
}
