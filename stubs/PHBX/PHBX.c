/* Stand-in for PHBX.dll, the driver of the wireless USB handwheel receiver that 028 Handset calls
 * (Xinit, XOpen, XGetInput, XSendOutput, XClose, XGetVersion; 0 = success). No receiver is attached
 * here: the simulated unit reports version 1, keeps the last LED word sent to it, and its button
 * bytes are set with PHBXSim_SetInput (a press: the button code in the first byte, 0 = released);
 * PHBXSim_GetOutput gives that LED word.
 * Built by 028's project: gcc -shared -fPIC -o libPHBX.so PHBX.c */
#include <string.h>

#define ERR_NOT_OPEN 100   /* UsbClosed */

static int initialized, opened;
static unsigned char input[4];
static unsigned char output[16];

int Xinit(void) { initialized = 1; return 0; }

int XOpen(int hwnd) { if (!initialized) return ERR_NOT_OPEN; opened = 1; return 0; }

int XClose(void) { opened = 0; return 0; }

int XGetVersion(void) { return opened ? 1 : -1; }

int XGetInput(unsigned char *buffer, int *count)
{
    if (!opened) return ERR_NOT_OPEN;
    int n = *count < 4 ? *count : 4;
    memcpy(buffer, input, n);
    *count = n;
    return 0;
}

int XSendOutput(const unsigned char *buffer, int *size)
{
    if (!opened) return ERR_NOT_OPEN;
    int n = *size < 16 ? *size : 16;
    memcpy(output, buffer, n);
    return 0;
}

void PHBXSim_SetInput(unsigned char b0, unsigned char b1, unsigned char b2, unsigned char b3)
{
    input[0] = b0; input[1] = b1; input[2] = b2; input[3] = b3;
}

int PHBXSim_GetOutput(void)
{
    return output[0] | output[1] << 8;
}
