// Stand-in for the board driver's simulator link: a simulated board whose simulator program
// (Simulator.exe) runs talks to it over the simulator's pipes, "Bravevia.Simulator.<board
// type>.Down" and ".Up". Down go the output image (DCMD_OUTMAP, when it changed) and the app
// packets (DCMD_APPINFO); up come the input image (UCMD_INMAP) and the app replies (UCMD_APPINFO).
using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading;

namespace DeviceDriver
{
    internal sealed unsafe class SimulatorLink : IDisposable
    {
        private const byte DCMD_APPINFO = 0x06, DCMD_OUTMAP = 0x21, UCMD_APPINFO = 0x06, UCMD_INMAP = 0x21;
        private const int MapLength = 64;

        private readonly SimulatedBoard board;
        private readonly NamedPipeClientStream down, up;
        private readonly Timer timer;
        private byte[] lastOutMap;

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
            byte[] map = board.ReadOutImage(MapLength);
            if (lastOutMap != null && ((System.Collections.IStructuralEquatable)map).Equals(lastOutMap, System.Collections.Generic.EqualityComparer<byte>.Default))
                return;
            lastOutMap = (byte[])map.Clone();
            map[0] = DCMD_OUTMAP;
            map[1] = MapLength;
            Send(map);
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
                    if (head[0] == UCMD_INMAP)
                    {
                        board.WriteInImage(package, 2, package.Length - 2);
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
