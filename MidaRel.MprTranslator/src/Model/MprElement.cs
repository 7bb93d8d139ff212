using System.Collections.Generic;

namespace MidaRel.MprTranslator.Model
{
	/// <summary>
	/// One element of an .mpr file: a block, the variable block or one contour point, with its
	/// "key=value" lines in file order. Number is the contour number of a contour point.
	/// </summary>
	class MprElement
	{
		public MprElement(BlockFlag blockId, string number)
		{
			BlockID = blockId;
			Number = number;
		}

		public BlockFlag BlockID { get; private set; }

		public string Number { get; private set; }

		public Dictionary<string, string> ItemAndValues { get; } = new Dictionary<string, string>();

		/// <summary>
		/// A key given twice in one element keeps its first place and takes the later value.
		/// </summary>
		public void AddItemAndValue(string item, string value)
		{
			ItemAndValues[item] = value;
		}
	}
}
