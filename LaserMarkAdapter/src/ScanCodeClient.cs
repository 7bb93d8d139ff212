/*
 * Wraps a TCP client for a code scanner using the same command-property pattern as the laser
 * client. Assigning Load in the constructor restores saved settings. Start creates one ASCII-coded
 * TcpCli on first use and connects it, Stop closes it, and SendText forwards text only while
 * connected. Received datagrams are stored in ReceiveStr and flagged through SuccessReceive, which
 * callers poll; this class sets that flag but never clears it.
 */
using System;
using System.Net;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Tcp;

namespace LaserMarkAdapter
{
    /// <summary>
    /// 扫码打标客户端
    /// </summary>
    public class ScanCodeClient : ISerializableObject
    {
        /// <summary>
        /// 连接客户端
        /// </summary>
        private TcpCli cli;

        /// <summary>
        /// 接收线程
        /// </summary>
        private Thread t;

        /// <summary>
        /// 最长等待时间
        /// </summary>
        [Param("Control")]
        public int MaxWaitingTime { get; set; } = 20000;

        /// <summary>
        /// 接收字符串
        /// </summary>
        private string recStr = string.Empty;

        /// <summary>
        /// 远程ip
        /// </summary>
        private string remoteIP = "127.0.0.1";

        /// <summary>
        /// 远程端口
        /// </summary>
        [Param("Control")]
        public int RemotePort { get; set; } = 2013;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; } = "ScanCodeClient";

        /// <summary>
        /// 构造函数
        /// </summary>
        public ScanCodeClient()
        {
            // Runs the persisted-settings load right away, so values saved earlier replace field
            // initializers such as the default port 2013.
            Load = true;
        }

        /// <summary>
        /// 返回指令
        /// </summary>
        public string ReceiveStr
        {
            get
            {
                return recStr;
            }
            private set
            {
                recStr = value;
            }
        }

        /// <summary>
        /// 收到完整报文
        /// </summary>
        public bool SuccessReceive { get; set; }
        /// <summary>
        /// 远程Ip配置
        /// </summary>
        [Param("Control")]
        public string RemoteIP
        {
            get
            {
                return remoteIP;
            }
            set
            {
                // Only text that IPAddress.TryParse accepts is stored, so a host name, for
                // example, is rejected. Rejected input logs a warning and keeps the previous
                // address, so a later Start still uses the last valid IP.
                if (IPAddress.TryParse(value, out IPAddress iPAddress))
                {
                    remoteIP = value;
                    return;
                }
                Log.Warning(Localizer.LS("LaserMarkAdapter.RemoteIPError", "IP输入有误，请检查。"), Localizer.LS("LaserMarkAdapter.PromptMessage", "提示信息"));
            }
        }

        /// <summary>
        /// 是否连接
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (cli == null)
                {
                    return false;
                }
                return cli.IsConnected;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public bool Start
        {
            set
            {
                try
                {
                    // Built once and reused. The event handlers are attached only at creation, so
                    // later Start calls reconnect the same client without duplicate subscriptions.
                    if (cli == null)
                    {
                        cli = new TcpCli(new Coder(Coder.EncodingMothord.ASCII), @"D:\");
                        cli.ConnectedServer += new NetEvent(ClientConnect);
                        cli.DisConnectedServer += new NetEvent(ClientClose);
                        cli.ReceivedDatagram += new NetEvent(RecvData);
                    }
                    //尝试连接客户端
                    cli.Connect(RemoteIP, RemotePort);
                }
                catch (Exception exception)
                {
                    // Errors from creating the client or from Connect are only logged, so check
                    // IsConnected afterwards.
                    Log.Inner("ScanCodeClient_Start_Error:" + exception.Message);
                }
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public bool Stop
        {
            set
            {
                try
                {
                    if (!value)
                    {
                        return;
                    }
                    // This throws if Start was never called because cli is still null; the catch
                    // only logs that.
                    cli.Close();
                    Log.Information(Localizer.LS("ScanCodeClient.RemoteStop", "扫码连接已关闭。"), Localizer.LS("LaserMarkAdapter.PromptMessage", "提示信息"));
                }
                catch (Exception exception)
                {
                    Log.Inner("LaserMarkAdapter_Start_Error:" + exception.Message);
                }
            }
        }

        /// <summary>
        /// 发送文本
        /// </summary>
        public string SendText
        {
            set
            {
                // IsConnected is false before Start, so an unstarted client also takes this
                // warning path and the text is discarded.
                if (!IsConnected)
                {
                    Log.Warning(Localizer.LS("LaserMarkAdapter.ScanConnectError", "扫码枪未连接，打标指令发送失败！"));
                    return;
                }
                if (cli != null)
                {
                    //扫码后发送指令
                    cli.SendText(value);
                }
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        public bool Load
        {
            set
            {
                if (!value)
                {
                    return;
                }
                SerializationContext context = SerializationContext.GetContext(this);
                // Fills this object's serializable properties from PresistenceService; Save writes
                // them back in the same form.
                context.Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save
        {
            set
            {
                if (!value)
                {
                    return;
                }
                SerializationContext context = SerializationContext.GetContext(this);
                // Stores the serialized current values so the constructor's Load picks them up
                // next time.
                PresistenceService.Save(this, context.Serialize());
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        private void ClientConnect(object sender, NetEventArgs e)
        {
            Log.Information(Localizer.LS("ScanCodeClient.RemoteConnect", "扫码已连接。"), Localizer.LS("LaserMarkAdapter.PromptMessage", "提示信息"));
        }

        /// <summary>
        /// 客户端关闭
        /// </summary>
        private void ClientClose(object sender, NetEventArgs e)
        {
            Log.Inner(Localizer.LS("LaserMarkAdapter.RemoteConnectClose", "激光打标连接已关闭。"), Localizer.LS("LaserMarkAdapter.PromptMessage", "提示信息"));
        }

        /// <summary>
        /// 收到数据
        /// </summary>
        private void RecvData(object sender, NetEventArgs e)
        {
            // Each datagram replaces the previous one. Nothing is parsed here, so the caller
            // interprets the raw text.
            ReceiveStr = e.Client.Datagram;
            // Stays true after the first datagram until a caller resets it. A caller waiting for a
            // fresh reply must set it to false first, otherwise an older message already counts as
            // received.
            SuccessReceive = true;
        }
    }
}
