using System.Collections.Generic;

namespace Bravevia.Tcp
{
    /// <summary>
    /// Splits the received text into datagrams that each end with the end tag (e.g. "\r\n").
    /// </summary>
    public class DatagramResolver
    {
        private readonly string endTag;

        public DatagramResolver(string endTag)
        {
            this.endTag = endTag;
        }

        /// <summary>
        /// Returns the complete datagrams (without the tag) and leaves the unfinished rest in rawDatagram.
        /// </summary>
        public virtual string[] Resolve(ref string rawDatagram)
        {
            var datagrams = new List<string>();
            int end;
            while ((end = rawDatagram.IndexOf(endTag)) >= 0)
            {
                datagrams.Add(rawDatagram.Substring(0, end));
                rawDatagram = rawDatagram.Substring(end + endTag.Length);
            }
            return datagrams.ToArray();
        }
    }
}
