using System.Text;

namespace Bravevia.Tcp
{
    /// <summary>
    /// Turns the bytes of a connection into text and back, in the encoding chosen.
    /// </summary>
    public class Coder
    {
        public enum EncodingMothord
        {
            Default = 0,
            Unicode,
            UTF8,
            ASCII,
        }

        private readonly Encoding encoding;

        public Coder(EncodingMothord encodingMothord)
        {
            switch (encodingMothord)
            {
                case EncodingMothord.Unicode: encoding = Encoding.Unicode; break;
                case EncodingMothord.UTF8: encoding = Encoding.UTF8; break;
                case EncodingMothord.ASCII: encoding = Encoding.ASCII; break;
                // Default and any value outside the enum fall back to Encoding.Default.
                default: encoding = Encoding.Default; break;
            }
        }

        public virtual string GetEncodingString(byte[] dataBytes, int size)
        {
            // Only the first size bytes of dataBytes are decoded; each call starts fresh and keeps
            // no bytes from the last.
            return encoding.GetString(dataBytes, 0, size);
        }

        public virtual byte[] GetDatagramBytes(string datagram)
        {
            return encoding.GetBytes(datagram);
        }
    }
}
