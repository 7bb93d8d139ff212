/*
 * Adds firmware block sending to FirmWareUpdate and FIFO lookup to FlyCutDiagnosis, both through
 * packets or driver requests.
 */
using System;

namespace Bravevia.MotionControl
{
    public enum MONITOR_OPTION : byte
    {
        MON_OPTION_INVALID = 0,
    }

    public partial class FirmWareUpdate
    {
        private const ushort PNN_UPDATE_FIRST = 0xff00, PNN_UPDATE_NEXT = 0xff01, PNN_UPDATE_LAST = 0xff02;
        private const int HALF_BLOCK = BLOCK_SIZE / 2;

        /// <summary>
        /// Sends the next block of the firmware file as two packets
        /// [len][u16 pnn][u16 half number][128 bytes]; the board answers each block with its pnn.
        /// </summary>
        private unsafe void SendUpdatePackage()
        {
            if (sendCount >= totalCount)
                return;
            // With totalCount 3, blocks 0, 1 and 2 get FIRST, NEXT and LAST. With totalCount 1,
            // the single block gets FIRST because that test comes first.
            ushort pnn = sendCount == 0 ? PNN_UPDATE_FIRST
                : sendCount == totalCount - 1 ? PNN_UPDATE_LAST : PNN_UPDATE_NEXT;
            for (int half = 0; half < 2; half++)
            {
                byte[] package = new byte[5 + HALF_BLOCK];
                fixed (byte* p = package)
                {
                    // The header is written in machine byte order. Half numbers run 0 and 1 for
                    // block 0, and 2 and 3 for block 1.
                    p[0] = (byte)package.Length;
                    *(UInt16*)(p + 1) = pnn;
                    *(UInt16*)(p + 3) = (UInt16)(sendCount * 2 + half);
                }
                // The buffer must hold totalCount full blocks, or BlockCopy throws.
                Buffer.BlockCopy(buffer, sendCount * BLOCK_SIZE + half * HALF_BLOCK, package, 5, HALF_BLOCK);
                // A failed write abandons the update without advancing sendCount.
                if (!owner.WriteAppInfo(package, 6))
                {
                    ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_ERROR_WRITE_PACKET;
                    Step = UpdateStep.IDLE;
                    return;
                }
            }
            // Advances only after both halves went out, then waits for the board's reply.
            sendCount++;
            Step = UpdateStep.READING;
        }
    }

    public partial class FlyCutDiagnosis
    {
        /// <summary>
        /// Takes the driver's ring buffer the board fills with the diagnosis samples.
        /// </summary>
        private unsafe void InitFlyCutDiagnosisFifo(string fnapName)
        {
            FNAP_FLYCUT_DIAGNOSIS_CONFIGURE conf = new FNAP_FLYCUT_DIAGNOSIS_CONFIGURE();
            FNAP_HEADER.Initialize(out conf.Header, sizeof(FNAP_HEADER), sizeof(FNAP_FLYCUT_DIAGNOSIS_CONFIGURE),
                fnapName, "FnapFlyCutDiagnosisConfigure");
            // The driver fills the FIFO address into conf through the header pointer.
            Owner.Owner.Owner.Owner.DeviceIoControl(&conf.Header);
            m_pFlyCutDiagnosisFifo = conf.pFlyCutDiagnosisFifo;
        }
    }
}
