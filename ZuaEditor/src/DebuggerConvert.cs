/*
 * Turns Base64 text sent by the debug client into a UTF-8 string.
 */
using System;
using System.Text;

namespace ZuaEditor
{
	class DebuggerConvert
	{
		static public string DecodeBase64(string src)
		{
			// Throws FormatException for input that is not valid Base64.
			byte[] data = Convert.FromBase64String(src);
			var ret = System.Text.Encoding.GetEncoding("utf-8").GetString(data);
			return ret;
		}
	}
}
