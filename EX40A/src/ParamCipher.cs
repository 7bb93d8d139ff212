namespace Bravevia.MotionControl
{
	/// <summary>
	/// The port-width map of a board's data image, in the format of the other boards' INMAP_CIPHER
	/// ("2#" a 2-byte field, "4###" a 4-byte one, "." an unused byte). EX40A has bit ports only,
	/// so its data maps are empty.
	/// </summary>
	internal static class ParamCipher
	{
		public const string STRING = "";
	}
}
