/*
 * Produces an uppercase string of initial letters from text. Each character is encoded with
 * Encoding.Default. A multi-byte character has its first two bytes combined into one code, which
 * is matched against ascending letter ranges. GetFirstCharString sends each character to
 * GetFirstChar on its own and joins the results. Single-byte characters come back uppercased, and
 * codes outside every range become "?".
 */
using System;
using System.Text;

namespace Bravevia.Phoenix.UI.LaserControls
{
    internal static class LaserChineseForPY
    {
        /// <summary>
        ///     获得汉字首字母
        /// </summary>
        /// <returns>返回首字母</returns>
        internal static string GetFirstCharString(string str)
        {
            // Each character is passed as its own one-character string, so GetFirstChar never gets
            // an empty string from here; an empty str returns an empty string, and a null str
            // makes the foreach throw.
            var strtemp = string.Empty;
            var untZn = str;

            foreach(char unt in untZn)
            {
                strtemp += GetFirstChar(unt.ToString());
            }
            return strtemp.ToUpper();
        }

        /// <summary>
        ///     获得汉字首字母
        /// </summary>
        /// <param name="c">汉字</param>
        /// <returns>返回首字母</returns>
        internal static string GetFirstChar(string c)
        {
            long intVal;

            var p = Encoding.Default.GetBytes(c);
            // An empty c gives zero bytes, skips this branch and then fails on the p[0] read
            // below; one byte, e.g. "b", returns "B".
            if (p.Length == 1)
                return c.ToUpper();
            // Only the first two bytes are used, high byte first: bytes 176 and 161 give
            // 176*256+161 = 45217, which hits the first range and returns "A".
            int highByte = p[0];
            int lowByte = p[1];
            intVal = highByte*256 + lowByte;
            // "a"		45217
            // "b"		45253
            // "c"		45761
            // "d"		46318
            // "e"		46826
            // "f"		47010
            // "g"		47297
            // "h"		47614
            // "j"		48119
            // "k"		49062
            // "l"		49324
            // "m"		49896
            // "n"		50371
            // "o"		50614
            // "p"		50622
            // "q"		50906
            // "r"		51387
            // "s"		51446
            // "t"		52218
            // "w"		52698
            // "x"		52980
            // "y"		53689		
            // "z"		54481
            if (intVal >= 45217 && intVal <= 45252)
                return "A";
            // Each range ends one below the next start, so the ranges are contiguous and ascending
            // and a code matches at most one of them; no range returns I, U or V.
            if (intVal >= 45253 && intVal <= 45760)
                return "B";
            if (intVal >= 45761 && intVal <= 46317)
                return "C";
            if (intVal >= 46318 && intVal <= 46825)
                return "D";
            if (intVal >= 46826 && intVal <= 47009)
                return "E";
            if (intVal >= 47010 && intVal <= 47296)
                return "F";
            if (intVal >= 47297 && intVal <= 47613)
                return "G";
            if (intVal >= 47614 && intVal <= 48118)
                return "H";
            if (intVal >= 48119 && intVal <= 49061)
                return "J";
            if (intVal >= 49062 && intVal <= 49323)
                return "K";
            if (intVal >= 49324 && intVal <= 49895)
                return "L";
            if (intVal >= 49896 && intVal <= 50370)
                return "M";
            if (intVal >= 50371 && intVal <= 50613)
                return "N";
            if (intVal >= 50614 && intVal <= 50621)
                return "O";
            if (intVal >= 50622 && intVal <= 50905)
                return "P";
            if (intVal >= 50906 && intVal <= 51386)
                return "Q";
            if (intVal >= 51387 && intVal <= 51445)
                return "R";
            if (intVal >= 51446 && intVal <= 52217)
                return "S";
            if (intVal >= 52218 && intVal <= 52697)
                return "T";
            if (intVal >= 52698 && intVal <= 52979)
                return "W";
            if (intVal >= 52980 && intVal <= 53688)
                return "X";
            if (intVal >= 53689 && intVal <= 54480)
                return "Y";
            // Codes below 45217 or above 55289 match no range and fall through to "?".
            if (intVal >= 54481 && intVal <= 55289)
                return "Z";
            return "?";
        }
    }
}
