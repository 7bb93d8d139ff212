/*
 * Signed byte results: 0 is no error, then 1 and 2, and Timeout is -1.
 */
namespace Bravevia.MotionControl
{
	public enum ServoCycleErrorCode : sbyte
	{
		NoError = 0,
		InvalidParam,
		SendPackage,
		Timeout = -1,
	}
}
