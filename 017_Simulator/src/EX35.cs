namespace Simulator
{
    /// <summary>
    /// 端子板EX35: 32 outputs Y00-Y31 and no inputs. The host's output image holds them at bits
    /// 16-47, so DCMD_OUTMAP brings them in its bytes 2-5.
    /// </summary>
    public class EX35 : ControllerSimulator
    {
        public bool[] OutPorts = new bool[32];

        protected override bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            if (package.Length < 2 + OutPorts.Length / 8)
            {
                return false;
            }
            for (int i = 0; i < OutPorts.Length; i++)
            {
                OutPorts[i] = ((package[2 + i / 8] >> (i % 8)) & 1) != 0;
            }
            return true;
        }
    }
}
