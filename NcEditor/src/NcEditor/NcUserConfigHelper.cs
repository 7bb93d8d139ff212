/*
 * Declares an empty helper class in the NcEditor namespace.
 */
namespace NcEditor
{
	public class NcUserConfigHelper
	{
	}
}
