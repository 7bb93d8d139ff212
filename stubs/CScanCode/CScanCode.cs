// Stand-in for the maker's scanner device class CScanCode (its scanner SDK is not here). It reads
// codes that end with CR or LF from a serial port, on its own thread while the port is open (Mono
// never raises SerialPort.DataReceived), and raises DataReceived with each code.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace ScanCode
{
    public class CScanCode
    {
        private readonly SerialPort port = new SerialPort { Encoding = Encoding.UTF8, ReadTimeout = 100 };
        private readonly StringBuilder pending = new StringBuilder();
        private volatile Stream line;

        public CScanCode()
        {
            TimeTolerance = 80.0d;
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
            get { return line != null; }
        }

        /// <summary>ms within which a repeated read counts as the same scan.</summary>
        public double TimeTolerance { get; set; }

        /// <summary>True opens the port (it stays closed when that fails); false closes it.</summary>
        public bool EnableScanner
        {
            get { return IsOpen; }
            set
            {
                try
                {
                    if (value && line == null)
                    {
                        line = OpenLine();
                        new Thread(Read) { IsBackground = true, Name = "CScanCode " + port.PortName }.Start(line);
                    }
                    else if (!value && line != null)
                    {
                        var open = line;
                        line = null;
                        if (port.IsOpen) port.Close();
                        else open.Dispose();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The port's stream; a line without modem signals (a pseudo-terminal), which Mono's
        /// SerialPort cannot open, is read as its device file.
        /// </summary>
        private Stream OpenLine()
        {
            try
            {
                port.Open();
                return port.BaseStream;
            }
            catch (IOException) when (File.Exists(port.PortName))
            {
                return new FileStream(port.PortName, FileMode.Open, FileAccess.Read);
            }
        }

        private void Read(object stream)
        {
            var buffer = new byte[256];
            var chars = new char[port.Encoding.GetMaxCharCount(buffer.Length)];
            var decoder = port.Encoding.GetDecoder();
            while (line == stream)
            {
                int n;
                try
                {
                    n = ((Stream)stream).Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception)
                {
                    return;   // the port was closed
                }
                if (n == 0) return;
                Feed(new string(chars, 0, decoder.GetChars(buffer, 0, n, chars, 0)));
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
                try
                {
                    DataReceived?.Invoke(this, code);
                }
                catch (Exception ex)
                {
                    // a receiver's fault does not stop the scanner
                    Trace.WriteLine("CScanCode: " + ex.Message);
                }
            }
        }
    }
}
