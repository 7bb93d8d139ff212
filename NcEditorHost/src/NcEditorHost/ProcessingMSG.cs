/*
 * Names the standard Windows message codes for command, mouse wheel, mouse move, left button and
 * key events.
 */
namespace NcEditorHost
{
    enum ProcessingMSG
    {
        WmCommand = 0x0111,
        WmMouseWheel = 0x020A,
        WmMouseMove = 0x0200,

        WmLButtonDown = 0x0201,
        WmLButtonUp = 0x0202,
        WmKeyup = 0x0101,
        WmkeyDown = 0x0100,

    }
}
