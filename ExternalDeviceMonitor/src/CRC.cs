namespace ExternalDeviceMonitor
{
    /// <summary>
    /// Modbus-RTU CRC-16 (polynomial 0xA001, start 0xFFFF); a frame carries it low byte first.
    /// </summary>
    public static class CRC
    {
        public static ushort GetCRC(byte[] buffer, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= buffer[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// True when the frame's last two bytes are the CRC of the bytes before them.
        /// </summary>
        public static bool IsValidData(byte[] data)
        {
            if (data == null || data.Length < 3) return false;
            ushort crc = GetCRC(data, data.Length - 2);
            return data[data.Length - 2] == (byte)crc && data[data.Length - 1] == (byte)(crc >> 8);
        }
    }
}
