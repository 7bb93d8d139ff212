/*
 * Runs a ZeroMQ reply (REP) server that polls for JSON requests and answers each one it handles
 * with a reply frame. The constructor creates the polling task without starting it. start runs
 * Run, which creates the socket and binds it to CNC.RepBindingString, then receives without
 * blocking once per repInterval. process_dispatch reads the request's "ID" and picks a handler.
 * Each handler fills its package class from the JSON, reads or writes values through the static
 * CNC helpers, and sends back either the serialized reply or the string "Exception". bindingObject
 * keeps rebinding from overlapping a receive-and-reply, stop ends the loop, and Dispose closes the
 * socket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZeroMQ;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.IO;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace CNCPort
{
    /// <summary>
    /// Owns one REP socket and the single task that polls it. A REP socket must send a reply before
    /// it can receive the next request, so every handler path below ends in a send.
    /// </summary>
    class CNCRep : IDisposable
    {
        /// <summary>
        /// The address the socket is currently bound to. Only updateBinding sets it.
        /// </summary>
        public string endPoint { get; private set; }
        
        /// <summary>
        /// Stays null until Run first executes on the worker task. Handlers and updateBinding rely
        /// on Run having created it.
        /// </summary>
        private ZeroMQPort rep_port;
        /// <summary>
        /// Created unstarted by the constructor. A Task can be started only once, so after stop the
        /// same instance cannot serve again.
        /// </summary>
        private Task waitreq_task;

        /// <summary>
        /// Lower bound, in milliseconds, that the repInterval setter enforces.
        /// </summary>
        public const int INTERVALSIZE = 200;
        /// <summary>
        /// Filled by Process_ADP_REQ_REGINF and handed to CNC under "CncInfo" when an INIT reply is
        /// sent.
        /// </summary>
        private CncInfo cncinfo = new CncInfo();

        /// <summary>
        /// Poll period in milliseconds. Run uses it as the WaitOne timeout, and stop uses it as its
        /// sleep between status checks.
        /// </summary>
        private int i_repInterval = 200;
        public int repInterval
        {
            get { return this.i_repInterval; }
            // Values below the floor are raised to it: 50 becomes 200, while 500 stays 500.
            set { if (value < INTERVALSIZE) { this.i_repInterval = INTERVALSIZE; } else { this.i_repInterval = value; } }
        }

        /// <summary>
        /// stop sets this event; Run's WaitOne then returns true and its loop ends.
        /// </summary>
        private System.Threading.ManualResetEvent cancelEvent = new System.Threading.ManualResetEvent(false);
        private System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();
        /// <summary>
        /// Lock shared by updateBinding and Run's receive-and-dispatch step, so the endpoint never
        /// changes while a request is being received or answered.
        /// </summary>
        private object bindingObject = new object();
        public CNCRep()
        {
            cancelEvent.Reset();
            // LongRunning asks the scheduler for a dedicated thread, because Run loops until
            // stopped instead of finishing quickly.
            waitreq_task = new System.Threading.Tasks.Task(Run, System.Threading.Tasks.TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Rebinds the socket to endpoint. A blank endpoint, or one equal to the current endPoint,
        /// changes nothing. Otherwise the old address is unbound before the new one is bound.
        /// </summary>
        public void updateBinding(string endpoint)
        {
            try{
                lock (bindingObject)
                {
                    if (!string.IsNullOrWhiteSpace(endpoint) && this.endPoint != endpoint)
                    {
                        if (!string.IsNullOrWhiteSpace(this.endPoint))
                        {
                            // Unbinding first means the socket listens on only one address at a
                            // time.
                            this.rep_port.unBind(this.endPoint);
                        }
                        this.endPoint = endpoint;
                        this.rep_port.bind(this.endPoint);
                        
                    }
                }
            }catch(Exception ex)
            {
                // Failures to unbind or bind are discarded here, so callers get no signal.
                // endPoint may already hold the new value even if bind threw.
                ex.ToString();
            }
        }

        public void start()
        {
            try
            {
                // Starting the task a second time throws, and that exception is swallowed below.
                waitreq_task.Start();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Signals cancellation and then blocks the caller until the task leaves the Running state.
        /// How long that takes depends on the current wait plus any handler that is in progress.
        /// </summary>
        public void stop()
        {
            try
            {
                if (cancelEvent != null)
                {
                    cancelEvent.Set();
                    // Sets the event again on each pass and sleeps one interval between status
                    // checks.
                    while (waitreq_task.Status == System.Threading.Tasks.TaskStatus.Running)
                    {
                        cancelEvent.Set();
                        System.Threading.Thread.Sleep(this.i_repInterval);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Body of the polling task. It creates the socket lazily on this thread, binds it once,
        /// then handles at most one request per interval until cancelled.
        /// </summary>
        private void Run()
        {
            try
            {
                if (this.rep_port == null)
                {
                    this.rep_port = new ZeroMQPort(ZSocketType.REP); //创建一个服务器端的zeromq
                    // Goes through updateBinding so the first bind takes the same lock and records
                    // endPoint.
                    updateBinding(CNC.RepBindingString);
                }
                // WaitOne returns false after each timeout, which keeps the loop going, and true
                // once stop sets the event. At 200 ms this means at most about five requests per
                // second.
                while (!cancelEvent.WaitOne(this.i_repInterval) && this.rep_port != null)
                {
                    lock (bindingObject)
                    {

                        ZError err;
                        // DontWait returns null right away when nothing is queued, so the lock is
                        // held only briefly when the socket is idle.
                        var frame_req = this.rep_port.receive(ZSocketFlags.DontWait, out err);

                        if (frame_req != null)//receive the message from client
                        {
                            // Dispatch sends its reply while still inside the lock, which
                            // satisfies the REP rule of one reply per receive before the next
                            // receive.
                            process_dispatch(frame_req.ReadString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception that escapes the loop ends Run, and with it the task. No further
                // requests are received after that.
                ex.ToString();
            }
        }
       
        /// <summary>
        /// Finds the request type by streaming tokens, then passes the untouched JSON to the
        /// matching handler. For {"ID":"ADP_REQ_READ",...}, reqid becomes "ADP_REQ_READ". A blank
        /// string is ignored and no reply is sent.
        /// </summary>
        private void process_dispatch(string reqjson)
        {
            if (!string.IsNullOrWhiteSpace(reqjson))
            {  //non-empty json string
                JsonTextReader jsonreader = new JsonTextReader(new StringReader(reqjson));
                string reqid = null;
                //read up "ID"
                try
                {
                    while (jsonreader.Read())
                    {
                        // Matches the first token anywhere whose value is "ID". That includes a
                        // string value "ID" and properties inside nested objects, so field order
                        // in the request matters.
                        if ((jsonreader.Value != null) && (jsonreader.Value.ToString() == "ID"))  //"ID"
                        {
                            jsonreader.Read();
                            // If the token after "ID" has a null Value, such as an object start,
                            // ToString throws. reqid then stays null and the request is answered
                            // as unknown.
                            reqid = jsonreader.Value.ToString();
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    //unreadable request: answered as unknown below
                }

                //dispatch
                switch (reqid)
                {
                    // A null reqid is valid in a C# string switch and falls through to default.
                    case "ADP_REQ_INIT"://InitRequest
                        Process_ADP_REQ_INIT(reqjson);
                        break;
                    case "ADP_REQ_READ"://ReadRequest
                        Process_ADP_REQ_READ(reqjson);
                        break;
                    case "ADP_REQ_WRITE":
                        Process_ADP_REQ_WRITE(reqjson);
                        break;
                    case "ADP_REQ_OPENDATAVIEW":
                        Process_ADP_REQ_OPENDATAVIEW(reqjson);
                        break;
                    case "ADP_REQ_CLOSEDATAVIEW":
                        Process_ADP_REQ_CLOSEDATAVIEW(reqjson);
                        break;
                    case "ADP_REQ_SCRIPT":
                        Process_ADP_REQ_SCRIPT(reqjson);
                        break;
                    case "ADP_REQ_REGINF":
                        Process_ADP_REQ_REGINF(reqjson);
                        break;
                    case "ADP_REQ_ACTIVEALARM":
                        Process_ADP_REQ_ACTIVEALARM(reqjson);
                        break;
                    default://unknown request！ REP must still reply
                        // reqid may be null here, and it is then echoed as REQ in the unknown
                        // reply.
                        Process_CNC_REP_UNKNOWN(reqid, unknownReason.UNKNOWN, "未知的请求！");
                        break;
                }
            }
        }
        private void Process_ADP_REQ_INIT(string js)
        {
            try
            {
                var req = new ADP_REQ_INIT_CLASS();
                if (req.trySetJson<ADP_REQ_INIT_CLASS>(js))
                {
                    CNCPort.AdapterAddress = "tcp://" + req.IP + ":" + req.Port;
                    //request inits the adapter
                    var rep = new CNC_REP_INIT_CLASS();
                    string UUID_string = "";
                    // The comparison is an exact, case-sensitive match with "true", so "True"
                    // selects the real device path.
                    if (CNC.Simulator == "true")
                    {
                        if (!string.IsNullOrWhiteSpace(CNC.SimUUID))
                        {
                            // In simulator mode with no SimUUID, UUID_string stays "", which gives
                            // uuid "" and rc "".
                            UUID_string = CNC.SimUUID;
                        }
                    }
                    else
                    {
                        // The cast throws if the stored value is not a string. The catch below
                        // then answers "Exception".
                        UUID_string = (string)CNC.GetPhoenix("Phoenix.G.Device0.RegInfo.DeviceNo");
                    }
                    // A null device number leaves uuid and rc unset in the reply.
                    if (UUID_string != null)
                    {
                        // Splits at the last hyphen: "ab-12-X7" gives uuid "ab-12" and rc "X7".
                        // With no hyphen, rc is "" and uuid is the whole string.
                        int hyphen = UUID_string.LastIndexOf('-');
                        rep.uuid = UuidOf(UUID_string);
                        rep.rc = hyphen < 0 ? "" : UUID_string.Substring(hyphen + 1);
                    }
                    // Copies the request's timestamp into the reply.
                    rep.RequestTimeStamp = req.RequestTimeStamp;
                    if (rep.tryGetJson(out js))
                    {
                        var sendframe = new ZFrame(js);
                        this.rep_port.send(sendframe);
                        // Runs only after the INIT reply serialized successfully and was sent.
                        CNC.AddPhoenix("CncInfo", cncinfo);
                    }
                    else
                    {
                        var sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }
                }
                else
                {
                    // Failed deserialization is answered with an unknown-request reply that names
                    // ADP_REQ_INIT.
                    Process_CNC_REP_UNKNOWN(PackageID.ADP_REQ_INIT.ToString(), unknownReason.UNKNOWN, "处理反馈时出现内部错误！");
                }
            }
            catch (Exception ex)
            {
                //thread exception;
                ZFrame sendframe = new ZFrame("Exception");
                // If this send itself throws, the exception leaves this method and reaches Run's
                // catch.
                this.rep_port.send(sendframe);
                Console.WriteLine("Process_ADP_REQ_INIT error : " + ex.Message);
            }
        }

        /// <summary>
        /// Answers each requested key with its current value. Three identity keys get special
        /// handling; every other key is read through CNC and then mapped and scaled by the matching
        /// entry in CNC.GetParamlist.
        /// </summary>
        private void Process_ADP_REQ_READ(string js)
        {
            try
            {
                var req = new ADP_REQ_READ_CLASS();
                if (req.trySetJson<ADP_REQ_READ_CLASS>(js))
                {
                    var rep = new CNC_REP_READ_CLASS();
                    foreach (var keyitem in req.Items)
                    {
                        // A null key throws here, and the whole request is answered "Exception".
                        if (keyitem.key.Equals("WHstatus_DynamicCode"))
                        {
                            // The simulator value is used only when the simulator is on and
                            // SimDyCode is non-blank. Otherwise the key is read from CNC.
                            if (CNC.Simulator == "true" && !string.IsNullOrWhiteSpace(CNC.SimDyCode))
                            {
                                string DynamicCode = CNC.SimDyCode;
                                rep.Items.Add(new KeyValueItem() { key = keyitem.key, value = DynamicCode });
                            }
                            else
                            {
                                var DynamicCode = (string)CNC.GetPhoenix(keyitem.key);
                                rep.Items.Add(new KeyValueItem() { key = keyitem.key, value = DynamicCode });
                            }
                        }
                        else if (keyitem.key.Equals("WHstatus_DeviceNo"))
                        {
                            if (CNC.Simulator == "true" && !string.IsNullOrWhiteSpace(CNC.SimUUID))
                            {
                                string DeviceNo = CNC.SimUUID;
                                rep.Items.Add(new KeyValueItem() { key = keyitem.key, value = DeviceNo });
                            }
                            else
                            {
                                var DeviceNo = (string)CNC.GetPhoenix(keyitem.key);
                                rep.Items.Add(new KeyValueItem() { key = keyitem.key, value = DeviceNo });
                            }
                        }
                        else if (keyitem.key.Equals("Phoenix.G.Device0.RegInfo.DeviceNo"))
                        {
                            string key = keyitem.key;
                            // In simulator mode, a non-blank SimUUID answers directly with its
                            // uuid part. Without one, the device-manager key is read instead, but
                            // the reply keeps the requested key name.
                            if (CNC.Simulator == "true")
                            {
                                if (!string.IsNullOrWhiteSpace(CNC.SimUUID))
                                {
                                    string value = UuidOf(CNC.SimUUID);
                                    rep.Items.Add(new KeyValueItem() { key = keyitem.key, value = value });
                                    continue;
                                }
                                else
                                {
                                    key = "Phoenix.G.DeviceManager.DeviceNo";
                                }
                            }
                            // A non-string value makes this cast throw, which answers the whole
                            // request with "Exception".
                            var UUID_string = (string)CNC.GetPhoenix(key);
                            if (UUID_string != null)
                            {
                                UUID_string = UuidOf(UUID_string);
                            }
                            rep.Items.Add(new KeyValueItem() { key = keyitem.key, value = UUID_string });
                        }
                        else
                        {
                            // Keys whose value is null are left out of the reply, so the reply can
                            // hold fewer items than the request.
                            var value = CNC.GetPhoenix(keyitem.key);
                            if (value != null)
                            {
                                List<paramsInfo> params_list = CNC.GetParamlist();
                                foreach (paramsInfo param in params_list)
                                {
                                    // Only the first parameter entry with this name is applied;
                                    // the inner breaks stop the search after it.
                                    if (param.whcname == keyitem.key)
                                    {
                                        object cncvalue = value;
                                        // Turns a raw value into its listed replacement by
                                        // matching filter keys against the value's text. A filter
                                        // "1" to "Run" with raw 1 gives "Run".
                                        foreach (var temp in param.filter.Keys)
                                        {
                                            if (temp.Equals(cncvalue.ToString()))
                                            {
                                                value = param.filter[temp].ToString();
                                                break;
                                            }
                                        }
                                        // A multiplier of 0 means no scaling, and the value is
                                        // reported as it is (possibly already filtered).
                                        if (param.Multiplying == 0)
                                        {
                                            break;
                                        }
                                        value = Convert.ToDouble(value) * param.Multiplying;
                                        break;
                                    }
                                }
                                rep.Items.Add(new KeyValueItem() {key = keyitem.key, value = value });
                            }
                        }
                    }
                    rep.RequestTimeStamp = req.RequestTimeStamp;
                    if (rep.tryGetJson(out js))
                    {
                        var sendframe = new ZFrame(js);
                        this.rep_port.send(sendframe);
                    }
                    else
                    {
                        var sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }
                }
                else
                {
                    Process_CNC_REP_UNKNOWN(PackageID.ADP_REQ_READ.ToString(), unknownReason.UNKNOWN, "处理反馈时出现内部错误！");
                }
            }
            catch (Exception ex)
            {
                //thread exception;
                ZFrame sendframe = new ZFrame("Exception");
                this.rep_port.send(sendframe);
                Console.WriteLine("Process_ADP_REQ_READ error : " + ex.Message);
            }


        }

        /// <summary>
        /// Writes each requested key/value to CNC after reversing the read-side scaling and
        /// filtering. Each item gets "success" or "fail" in request order.
        /// </summary>
        private void Process_ADP_REQ_WRITE(string js)
        {
            try{
                var req = new ADP_REQ_WRITE_CLASS();
                if (req.trySetJson<ADP_REQ_WRITE_CLASS>(js))
                {
                    var rep = new CNC_REP_WRITE_CLASS();
                    // "fail" remains the result when the parameter list is empty or no entry
                    // matches.
                    string CncwriteResult = "fail"; ;
                    foreach (var item in req.Items)
                    {
                        // The parameter list is fetched again for every request item.
                        List<paramsInfo> params_list = CNC.GetParamlist();
                        foreach (paramsInfo param in params_list)
                        {
                            // The task file path is written even when it is not listed; another key's
                            // multiplier, filter and access are then not applied to it.
                            bool ownParam = param.whcname.Equals(item.key);
                            if (ownParam || item.key.Equals("Phoenix.G.Ch0.Auto.TaskFilePath")) //set cnc name and value read from dic json
                            {
                                object cncvalue = item.value;
                                if (ownParam && param.Multiplying != 0)
                                {
                                    double multiply = param.Multiplying;
                                    // Inverse of the read scaling: writing 1.5 with Multiplying
                                    // 0.001 sends 1500. A value that is not numeric makes
                                    // double.Parse throw, and the whole request is answered
                                    // "Exception".
                                    cncvalue = (double.Parse(item.value.ToString())) / multiply;
                                }
                                //param value mapping whcname
                                List<paramsInfo> params_list1 = CNC.GetParamlist();
                                foreach (paramsInfo param1 in params_list1)
                                {
                                    // If the written value names a parameter whose signal is
                                    // "true", that parameter's cncname is written instead.
                                    if (item.value.Equals(param1.whcname) && param1.signal.Equals("true"))
                                    {
                                        cncvalue = param1.cncname;
                                        break;
                                    }
                                }
                               
                                // Reverse filter lookup: a value equal to a filter's replacement
                                // is written as that filter's key, so "Run" becomes "1" when the
                                // filter maps "1" to "Run".
                                foreach (object onekey in param.filter.Keys)
                                {
                                    if (ownParam && cncvalue.Equals(param.filter[onekey]))
                                    {
                                        cncvalue = onekey;
                                        break;
                                    }
                                }

                                // A ReadOnly parameter reports fail without writing. Either way
                                // the break ends the search at the first matching entry.
                                if (!ownParam || param.Access != "ReadOnly")//write cnc value
                                {
                                    CNC.SetPhoenix(item.key, cncvalue);
                                    CncwriteResult = "success";
                                    break;
                                }
                                else
                                {
                                    CncwriteResult = "fail";
                                    break;
                                }
                            }
                            else
                            { 
                                // A non-matching entry keeps the result at "fail" and the search
                                // continues.
                                CncwriteResult = "fail";
                            }
                        }

                        rep.Items.Add(new KeyValueItem() { key = item.key, value =  CncwriteResult});
                    }
                    rep.RequestTimeStamp = req.RequestTimeStamp;
                    if (rep.tryGetJson(out js))
                    {
                        var sendframe = new ZFrame(js);
                        this.rep_port.send(sendframe);
                    }
                    else
                    {
                        var sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }
                }
                else
                {
                    Process_CNC_REP_UNKNOWN(PackageID.ADP_REQ_WRITE.ToString(), unknownReason.UNKNOWN, "处理反馈时出现内部错误！");
                }
            }
            catch (Exception ex)
            {
                //thread exception;
                ZFrame sendframe = new ZFrame("Exception");
                this.rep_port.send(sendframe);
                Console.WriteLine("Process_ADP_REQ_WRITE error : " + ex.Message);
            }
        }

        /// <summary>
        /// Registers the requested keys and the interval with CNC.OpenDataView. The reply lists
        /// what CNC.gatsupportParam returns, not the keys that were requested.
        /// </summary>
        private void Process_ADP_REQ_OPENDATAVIEW(string js)
        {
            try
            {
                var req = new ADP_REQ_OPENDATAVIEW_CLASS();
                if (req.trySetJson<ADP_REQ_OPENDATAVIEW_CLASS>(js))
                {
                    var rep = new CNC_REP_OPENDATAVIEW_CLASS();
                    List<string> keylist = new List<string>();
                    foreach (var keyitem in req.Items)
                    {
                        keylist.Add(keyitem.key);
                    }
                    // req.Interval is 0 when the request omits it, and it is passed through
                    // unchanged.
                    CNC.OpenDataView(keylist, req.Interval);

                    rep.Items = CNC.gatsupportParam();
                    rep.RequestTimeStamp = req.RequestTimeStamp;
                    
                    if (rep.tryGetJson(out js))
                    {
                        var sendframe = new ZFrame(js);
                        this.rep_port.send(sendframe);
                    }
                    else
                    {
                        var sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }
                }
                else
                {
                    Process_CNC_REP_UNKNOWN(PackageID.ADP_REQ_OPENDATAVIEW.ToString(), unknownReason.UNKNOWN, "处理反馈时出现内部错误！");
                }
            }
            catch (Exception ex)
            {
                ZFrame sendframe = new ZFrame("Exception");
                this.rep_port.send(sendframe);
                Console.WriteLine("Process_ADP_REQ_OPENDATAVIEW error : " + ex.Message);
            }
        }

        private void Process_ADP_REQ_CLOSEDATAVIEW(string js)
        {
            try
            {
                var req = new ADP_REQ_CLOSEDATAVIEW_CLASS();
                if (req.trySetJson<ADP_REQ_CLOSEDATAVIEW_CLASS>(js))
                {
                    // The view is closed before the reply is built, so a later serialization
                    // failure does not undo the close.
                    CNC.CloseDataView();
                    var rep = new CNC_REP_CLOSEDATAVIEW_CLASS();
                    rep.RequestTimeStamp = req.RequestTimeStamp;

                    if (rep.tryGetJson(out js))
                    {
                        var sendframe = new ZFrame(js);
                        this.rep_port.send(sendframe);
                    }
                    else
                    {
                        var sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }
                }
                else
                {
                    Process_CNC_REP_UNKNOWN(PackageID.ADP_REQ_CLOSEDATAVIEW.ToString(), unknownReason.UNKNOWN, "处理反馈时出现内部错误！");
                }
            }
            catch (Exception ex)
            {
                ZFrame sendframe = new ZFrame("Exception");
                this.rep_port.send(sendframe);
                Console.WriteLine("Process_ADP_REQ_CLOSEDATAVIEW error : " + ex.Message);
            }
        }

        /// <summary>
        /// Translates the requested script name into its CNC name through the parameter list and
        /// runs it. The reply carries the status plus the interface-call flag and message read
        /// afterwards.
        /// </summary>
        private void Process_ADP_REQ_SCRIPT(string js)
        {
            try
            {
                var req = new ADP_REQ_SCRIPT_CLASS();
                if (req.trySetJson<ADP_REQ_SCRIPT_CLASS>(js))
                {
                    string CncScript = "";
                    string runstatus = "fail";
                    foreach (paramsInfo param in CNC.GetParamlist()) 
                    {
                        if (req.Script == param.whcname)
                        {
                            CncScript = param.cncname;
                            runstatus = "success";
                            break;
                        }
                    }
                    // Called even when no entry matched, in which case CncScript is "" and the
                    // status stays "fail".
                    CNC.CallScript(CncScript);

                    var rep = new CNC_REP_SCRIPT_CLASS();
                    rep.Items.Add(new KeyValueItem() { key = req.Script, value = runstatus });

                    // These values are read after the script call, so they reflect whatever the
                    // script left behind.
                    object iscall = CNC.GetPhoenix("WHstatus_InterfaceCallFlag");
                    object callmsg = CNC.GetPhoenix("WHstatus_InterfaceCallMsg");
                    if (iscall != null)
                    {
                        // The unboxing cast throws unless the stored value is a bool, and the
                        // request is then answered "Exception".
                        rep.InterfaceCallFlag = (bool)iscall;
                    }
                    if (callmsg != null)
                    {
                        rep.InterfaceCallMsg = (string)callmsg;
                    }
                    
                    if (rep.tryGetJson(out js))
                    {
                        var sendframe = new ZFrame(js);
                        this.rep_port.send(sendframe);
                    }
                    else
                    {
                        var sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }
                }
                else
                {
                    Process_CNC_REP_UNKNOWN(PackageID.ADP_REQ_SCRIPT.ToString(), unknownReason.UNKNOWN, "处理反馈时出现内部错误！");
                }
            }
            catch (Exception ex)
            {
                //thread exception;
                ZFrame sendframe = new ZFrame("Exception");
                this.rep_port.send(sendframe);
                Console.WriteLine("Process_ADP_REQ_SCRIPT error : " + ex.Message);
            }
        }

        /// <summary>
        /// Copies registerType and remainTime into cncinfo and ignores any other keys. A null value
        /// makes ToString throw, which answers "Exception".
        /// </summary>
        private void Process_ADP_REQ_REGINF(string js)
        {
            try
            {
                var req = new ADP_REQ_ADDREGINF_CLASS();
                if (req.trySetJson<ADP_REQ_ADDREGINF_CLASS>(js))
                {
                    foreach (var keyitem in req.Items)
                    {
                        if (keyitem.key.Equals("registerType")) 
                        {
                            cncinfo.registerType = keyitem.value.ToString();
                        }
                        if (keyitem.key.Equals("remainTime"))
                        {
                            cncinfo.remainTime = keyitem.value.ToString();
                        }
                    }
                    var rep = new CNC_REP_ADDREGINF_CLASS();
                    rep.RequestTimeStamp = req.RequestTimeStamp;

                    if (rep.tryGetJson(out js))
                    {
                        var sendframe = new ZFrame(js);
                        this.rep_port.send(sendframe);
                    }
                    else
                    {
                        var sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }
                }
                else
                {
                    Process_CNC_REP_UNKNOWN(PackageID.ADP_REQ_REGINF.ToString(), unknownReason.UNKNOWN, "处理反馈时出现内部错误！");
                }
            }
            catch (Exception ex)
            {
                ZFrame sendframe = new ZFrame("Exception");
                this.rep_port.send(sendframe);
                Console.WriteLine("Process_ADP_REQ_REGINF error : " + ex.Message);
            }
        }

        /// <summary>
        /// "uuid-rc"中的uuid; 没有'-'时整个串
        /// </summary>
        private static string UuidOf(string id)
        {
            // Cuts at the last hyphen only, so "dev-01-7" gives "dev-01". A null id throws.
            int hyphen = id.LastIndexOf('-');
            return hyphen < 0 ? id : id.Substring(0, hyphen);
        }

        /// <summary>
        /// Builds a REP_UNKNOWN reply naming the request, the reason and the message, and sends it.
        /// </summary>
        private void Process_CNC_REP_UNKNOWN(string req, unknownReason reason, string message)
        {
            try
            {
                string js;
                var rep = new REP_UNKNOWN_CLASS();
                rep.Reason = reason;
                rep.REQ = req;
                rep.Message = message;
                if (rep.tryGetJson(out js))
                {
                    ZFrame sendframe = new ZFrame(js);
                    this.rep_port.send(sendframe);
                }
            }
            catch
            {
                // This fallback swallows its own failure, so this method never throws to its
                // caller.
                try{
                        ZFrame sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }catch(Exception ex)
                    { ex.ToString(); }
                }
                
        }

        /// <summary>
        /// Reads active alarms from CNC as a JSON array string and copies seven fields per alarm
        /// into the reply.
        /// </summary>
        private void Process_ADP_REQ_ACTIVEALARM(string js)
        {
            try
            {
                var req = new ADP_REQ_ACTIVEALARM_CLASS();
                if (req.trySetJson<ADP_REQ_ACTIVEALARM_CLASS>(js))
                {
                    string alarmsJson = (string)CNC.GetActiveAlarms();
                    // JArray.Parse throws if the text is not a JSON array, including null text,
                    // and the request is then answered "Exception".
                    var alarmlist = JArray.Parse(alarmsJson);
                    var rep = new CNC_REP_ACTIVEALARM_CLASS();
                    foreach (var alarm in alarmlist)
                    {
                        var item = new AlarmInfo();
                        // A missing field yields a null token, and the string cast turns it into
                        // null rather than throwing.
                        item.Flag = (string)alarm["Flag"];
                        item.Type = (string)alarm["Type"];
                        item.StateId = (string)alarm["StateId"];
                        item.Source = (string)alarm["Source"];
                        item.Text = (string)alarm["Text"];
                        item.CreateTime = (string)alarm["CreateTime"];
                        item.IsHistory = (string)alarm["IsHistory"];
                        rep.Items.Add(item);
                    }
                    rep.RequestTimeStamp = req.RequestTimeStamp;
                    if (rep.tryGetJson(out js))
                    {
                        var sendframe = new ZFrame(js);
                        this.rep_port.send(sendframe);
                    }
                    else
                    {
                        var sendframe = new ZFrame("Exception");
                        this.rep_port.send(sendframe);
                    }
                }
                else
                {
                    Process_CNC_REP_UNKNOWN(PackageID.ADP_REQ_ACTIVEALARM.ToString(), unknownReason.UNKNOWN, "处理反馈时出现内部错误！");
                }
            }
            catch (Exception ex)
            {
                //thread exception;
                ZFrame sendframe = new ZFrame("Exception");
                this.rep_port.send(sendframe);
                Console.WriteLine("Process_ADP_REQ_ACTIVEALARM error : " + ex.Message);
            }
        }
        /// <summary>
        /// Call stop first so Run is no longer using rep_port when it is closed. A task that is
        /// still Running is left undisposed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.rep_port != null)
                {
                    this.rep_port.close();
                    this.rep_port.Dispose();
                }
                if (this.waitreq_task != null && this.waitreq_task.Status != TaskStatus.Running)
                {
                    this.waitreq_task.Dispose();
                }
                if (this.cancelEvent != null)
                {
                    this.cancelEvent.Close();
                    this.cancelEvent.Dispose();
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
}
