namespace Simulator
{
    /// <summary>
    /// 端子板EX35: 32 outputs Y00-Y31 and no inputs. Its output map is six bytes of bits; the host
    /// holds Y00-Y31 at bits 16-47, so DCMD_OUTMAP brings them in its bytes 4-7.
    /// </summary>
    public class EX35 : ControllerSimulator
    {
        public bool[] OutPorts = new bool[32];

        public EX35()
        {
            m_strInMap = "..";
            m_strOutMap = "......";
        }

        protected override bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            if (package.Length < 4 + OutPorts.Length / 8)
            {
                return false;
            }
            for (int i = 0; i < OutPorts.Length; i++)
            {
                OutPorts[i] = ((package[4 + i / 8] >> (i % 8)) & 1) != 0;
            }
            return true;
        }
    }
}
