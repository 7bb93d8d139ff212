/*
 * Sends JSON requests to an adapter over a ZeroMQ REQ socket and parses the JSON replies into
 * reply objects. VercodeRequest connects to CNCPort.AdapterAddress on first use. RegisterCode
 * needs an earlier connection and fills its request from CNC.GetPhoenix values. Each request is
 * one send followed by one receive. Serialization, parse or exception failures yield null.
 */
using System;
using ZeroMQ;
using Newtonsoft.Json;

namespace CNCPort
{
    internal class CNCReq:IDisposable
    {
        public ZeroMQPort req_port = null;
        /// <summary>
        /// Set by Connect. VercodeRequest uses it to connect lazily, while RegisterCode returns
        /// null whenever it is still false.
        /// </summary>
        private bool isconnected;

        public CNCReq()
        {
            req_port = new ZeroMQPort(ZSocketType.REQ);
        }

        public void Connect(string point)
        {
            req_port.connect(point);
            isconnected = true;
        }

        public ADP_REP_DEVICEQRVERCODE_CLASS VercodeRequest()
        {
            if (!isconnected)
            {
                // Connects to the adapter address the first time this is called.
                Connect(CNCPort.AdapterAddress);
            }
            var req = new CNC_REQ_DEVICEQRVERCODE_CLASS();
            try
            {
                string js;
                if (req.tryGetJson(out js))                
                {
                    var sendframe = new ZFrame(js);
                    req_port.send(sendframe);
                    // A REQ socket must alternate strictly, so this receive has to follow the send
                    // before any further request.
                    var rep = req_port.receive();
                    ADP_REP_DEVICEQRVERCODE_CLASS VercodeRep = new ADP_REP_DEVICEQRVERCODE_CLASS();
                    if (VercodeRep.trySetJson<ADP_REP_DEVICEQRVERCODE_CLASS>(rep.ReadString()))
                    {
                        return VercodeRep;
                    }
                }
                // Reached when the request cannot be serialized or the reply cannot be parsed.
                return null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("VercodeRequest error : " + ex.Message);
                return null;
            }
        }

        public ADP_REP_REGISTERCODE_CLASS RegisterCode()
        {
            if (isconnected)
            {
                var req = new CNC_REQ_REGISTERCODE_CLASS();
                req.DeviceNo = (string)CNC.GetPhoenix("Phoenix.G.Device0.RegInfo.DeviceNo");
                req.DyCode = (string)CNC.GetPhoenix("Phoenix.G.Device0.RegInfo.SelfTest");
                try
                {
                    string js;
                    if (req.tryGetJson(out js))
                    {
                        // A failed send returns null here, so no receive is attempted without a
                        // matching send.
                        if(!req_port.send(new ZFrame(js)))
                        {
                            return null;
                        }
                        ZFrame rep = req_port.receive();
                        ADP_REP_REGISTERCODE_CLASS RegisterCodeRep = new ADP_REP_REGISTERCODE_CLASS();
                        if (RegisterCodeRep.trySetJson<ADP_REP_REGISTERCODE_CLASS>(rep.ReadString()))
                        {
                            return RegisterCodeRep;
                        }
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("RegisterCode error : " + ex.Message);
                    return null;
                } 
            }
            else
            {
                return null;
            }
        }
    /// <summary>
    /// Releases the socket.
    /// </summary>
    public void Dispose()
    {
        if (this.req_port != null)
        { this.req_port.Dispose(); }
    }
    }
}
