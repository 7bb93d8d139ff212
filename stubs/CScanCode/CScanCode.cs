// Stand-in for the maker's scanner device class CScanCode (its scanner SDK is not here). It reads
// codes that end with CR or LF from a serial port and raises DataReceived with each code.
using System;
using System.IO.Ports;
using System.Text;

namespace ScanCode
{
    public class CScanCode
    {
        private readonly SerialPort port = new SerialPort { Encoding = Encoding.UTF8 };
        private readonly StringBuilder pending = new StringBuilder();

        public CScanCode()
        {
            TimeTolerance = 80.0d;
            port.DataReceived += (s, e) => Feed(port.ReadExisting());
        }

        /// <summary>One scanned code, without its line end.</summary>
        public event EventHandler<string> DataReceived;

        /// <summary>The scanner's port, COM1 unless set.</summary>
        public string PortName
        {
            get { return port.PortName; }
            set { port.PortName = value; }
        }

        public bool IsOpen
        {
            get { return port.IsOpen; }
        }

        /// <summary>ms within which a repeated read counts as the same scan.</summary>
        public double TimeTolerance { get; set; }

        /// <summary>True opens the port (it stays closed when that fails); false closes it.</summary>
        public bool EnableScanner
        {
            get { return port.IsOpen; }
            set
            {
                try
                {
                    if (value && !port.IsOpen) port.Open();
                    else if (!value && port.IsOpen) port.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private void Feed(string text)
        {
            foreach (char c in text)
            {
                if (c != '\r' && c != '\n')
                {
                    pending.Append(c);
                    continue;
                }
                if (pending.Length == 0) continue;
                string code = pending.ToString();
                pending.Clear();
                DataReceived?.Invoke(this, code);
            }
        }
    }
}
