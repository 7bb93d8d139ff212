using System;
using System.IO;
using System.Text;

namespace MidaRel.MprTranslator.Helper
{
	/// <summary>
	/// Reads an .mpr file line by line. A "key=value" line gives Code key and Value value without
	/// its quotes; any other line (block tags, "KP", "!") is all Code with an empty Value.
	/// </summary>
	class MprCodeValueReader : IDisposable
	{
		private readonly StreamReader reader;

		public MprCodeValueReader(string fileName)
		{
			reader = new StreamReader(fileName, Encoding.Default, true);
		}

		public string Code { get; private set; } = string.Empty;

		public string Value { get; private set; } = string.Empty;

		/// <summary>
		/// Turns false once Next has read past the last line.
		/// </summary>
		public bool IsNotEOF { get; private set; } = true;

		public void Next()
		{
			var line = reader.ReadLine();
			if (line == null)
			{
				IsNotEOF = false;
				Code = Value = string.Empty;
				return;
			}

			line = line.Trim();
			var equal = line.IndexOf('=');
			Code = equal < 0 ? line : line.Substring(0, equal).TrimEnd();
			Value = equal < 0 ? string.Empty : line.Substring(equal + 1).Trim().Trim('"');
		}

		public void Dispose()
		{
			reader.Dispose();
		}
	}
}
