// Stand-in for the board driver's simulator link: a simulated board whose simulator program
// (Simulator.exe) runs talks to it over the simulator's pipes, "Bravevia.Simulator.<board
// type>.Down" and ".Up". The simulator first sends its map strings (UCMD_INMAP_INFO,
// UCMD_OUTMAP_INFO): one character per package byte after [command][length], '.' a byte of the
// bit image, any other character a byte of the data image, each taken in turn. Then down go the
// output map (DCMD_OUTMAP, when it changed) and the app packets (DCMD_APPINFO); up come the input
// map (UCMD_INMAP) and the app replies (UCMD_APPINFO).
using System;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace DeviceDriver
{
    internal sealed unsafe class SimulatorLink : IDisposable
    {
        private const byte DCMD_APPINFO = 0x06, DCMD_OUTMAP = 0x21, UCMD_APPINFO = 0x06, UCMD_INMAP = 0x21;
        private const byte UCMD_INMAP_INFO = 0x02, UCMD_OUTMAP_INFO = 0x03;

        private readonly SimulatedBoard board;
        private readonly NamedPipeClientStream down, up;
        private readonly Timer timer;
        private byte[] lastOutMap;
        private string inMap, outMap;

        private SimulatorLink(SimulatedBoard board, NamedPipeClientStream down, NamedPipeClientStream up)
        {
            this.board = board;
            this.down = down;
            this.up = up;
            timer = new Timer(SendOutMap, null, Timeout.Infinite, 10);
            new Thread(Receive) { IsBackground = true }.Start();
            timer.Change(0, 10);
        }

        /// <summary>The link to the board's simulator, or null when none runs.</summary>
        internal static SimulatorLink Connect(SimulatedBoard board)
        {
            string name = "Bravevia.Simulator." + board.TypeName;
            var down = new NamedPipeClientStream(".", name + ".Down", PipeDirection.Out);
            var up = new NamedPipeClientStream(".", name + ".Up", PipeDirection.In);
            try
            {
                down.Connect(100);
                up.Connect(1000);
                return new SimulatorLink(board, down, up);
            }
            catch (Exception)
            {
                down.Dispose();
                up.Dispose();
                return null;
            }
        }

        /// <summary>An app packet ([length][u16 command][data]) for the simulated board.</summary>
        internal void SendApp(byte[] package)
        {
            byte[] p = new byte[package.Length + 1];
            p[0] = DCMD_APPINFO;
            p[1] = (byte)p.Length;
            Array.Copy(package, 1, p, 2, package.Length - 1);
            Send(p);
        }

        private void SendOutMap(object state)
        {
            string map = outMap;
            if (map == null)
                return;
            byte[] package = new byte[2 + map.Length];
            byte[] bits = board.ReadOutImage(map.Length), data = board.ReadOutData(0, map.Length);
            for (int i = 0, b = 0, d = 0; i < map.Length; i++)
                package[2 + i] = map[i] == '.' ? bits[b++] : data[d++];
            if (lastOutMap != null && ((System.Collections.IStructuralEquatable)package).Equals(lastOutMap, System.Collections.Generic.EqualityComparer<byte>.Default))
                return;
            lastOutMap = package;
            package = (byte[])package.Clone();
            package[0] = DCMD_OUTMAP;
            package[1] = (byte)package.Length;
            Send(package);
        }

        private void ReceiveInMap(byte[] package)
        {
            string map = inMap ?? string.Empty;
            int n = Math.Min(map.Length, package.Length - 2), bits = 0, data = 0;
            byte[] image = new byte[n], values = new byte[n];
            for (int i = 0; i < n; i++)
            {
                if (map[i] == '.') image[bits++] = package[2 + i];
                else values[data++] = package[2 + i];
            }
            board.WriteInImage(image, 0, bits);
            board.WriteInData(0, values.Take(data).ToArray());
        }

        private void Send(byte[] package)
        {
            lock (down)
            {
                try
                {
                    down.Write(package, 0, package.Length);
                    down.Flush();
                }
                catch (Exception)
                {
                    Dispose();
                }
            }
        }

        private void Receive()
        {
            byte[] head = new byte[2];
            try
            {
                while (ReadAll(head, 0, 2) && head[1] >= 2)
                {
                    byte[] package = new byte[head[1]];
                    if (!ReadAll(package, 2, package.Length - 2))
                        break;
                    if (head[0] == UCMD_INMAP_INFO || head[0] == UCMD_OUTMAP_INFO)
                    {
                        string map = Encoding.ASCII.GetString(package, 2, package.Length - 2).TrimEnd('\0');
                        if (head[0] == UCMD_INMAP_INFO) inMap = map;
                        else outMap = map;
                    }
                    else if (head[0] == UCMD_INMAP)
                    {
                        ReceiveInMap(package);
                    }
                    else if (head[0] == UCMD_APPINFO)
                    {
                        package[1] = (byte)(package.Length - 1);
                        byte[] reply = new byte[package.Length - 1];
                        Array.Copy(package, 1, reply, 0, reply.Length);
                        board.Reply(reply);
                    }
                }
            }
            catch (Exception)
            {
            }
            Dispose();
        }

        private bool ReadAll(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = up.Read(buffer, offset, count);
                if (n <= 0)
                    return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        public void Dispose()
        {
            timer.Dispose();
            down.Dispose();
            up.Dispose();
        }
    }
}
