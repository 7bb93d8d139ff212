/*
 * Keeps a private constant byte with bits 7, 5, 3, 1 and 0 set, and a 256-byte buffer.
 */
namespace Bravevia.MotionControl
{
  public static class BuildPackage
  {
    private const byte PT = (0x01 << 7) + (0x01 << 5) + (0x01 << 3) + (0x01 << 1) + 1;
    private static byte[] m_Package = new byte[256];


  }
}
