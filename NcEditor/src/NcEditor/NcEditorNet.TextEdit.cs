using System.Runtime.InteropServices;

namespace NcEditor
{
	public partial class NcEditorNet
	{
		/// <summary>
		/// True while the editor's text (NC code) view has the input.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool GetTextEditState()
		{
			return Module1.GetTextEditState();
		}
	}
}
