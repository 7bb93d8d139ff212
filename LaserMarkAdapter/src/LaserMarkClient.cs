/*
 * Wraps a TCP client that talks to a laser marking controller, and exposes connecting, sending and
 * persistence as write-only bool and string properties that act as commands when assigned. The
 * constructor assigns Load to restore saved settings before any use. Start then creates a single
 * TcpCli on first use, wires its connect, disconnect and receive events to the private handlers,
 * and connects to RemoteIP and RemotePort. SendText sends outgoing text only while connected.
 * Incoming datagrams reach RecvData, which stores the raw text and parses status replies into
 * LaserStatus, CurrentLength and CurrentWith for callers to poll.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Tcp;

namespace LaserMarkAdapter
{
    /// <summary>
    /// 激光打标客户端
    /// </summary>
    public class LaserMarkClient : ISerializableObject
    {
        /// <summary>
        /// 连接客户端
        /// </summary>
        private TcpCli cli;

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
        private int remotePort = 2013;

        /// <summary>
        /// Marking state decoded from "S|..." replies in RecvData: 0 for R, 1 for B, 2 for E. It
        /// starts at 2, the same value an E reply sets, and other replies leave it unchanged.
        /// </summary>
        public int LaserStatus { get; set; } = 2;

        public string Name { get; set; } = "LaserMarkClient";

        /// <summary>
        /// 构造函数
        /// </summary>
        public LaserMarkClient()
        {
            // Assigning true restores persisted property values as soon as the object is built, so
            // saved settings override the field initializers above.
            Load = true;
        }

        /// <summary>
        /// 接收字符串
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
                remoteIP = value;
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
        /// 远程端口配置
        /// </summary>
        [Param("Control")]
        public int RemotePort
        {
            get
            {
                return remotePort;
            }
            set
            {
                // Only the lower bound is checked: 0 and negative values throw a localized
                // exception and keep the previous port, and no upper limit is enforced here.
                if (value < 1)
                {
                    throw new Exception(Localizer.LS("LaserMarkAdapter.RemotePortError", "请输入正确的端口号。"));
                }
                remotePort = value;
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
                    // Command property: assigning false is ignored and assigning true connects.
                    if (!value)
                    {
                        return;
                    }
                    // The client and its three event subscriptions are created only once, so
                    // repeated Start calls reuse the same TcpCli and reconnect without adding
                    // duplicate handlers.
                    if (cli == null)
                    {
                       
                        cli = new TcpCli(new Coder(Coder.EncodingMothord.Default), @"D:\");
                        cli.ConnectedServer += new NetEvent(ClientConnect);
                        cli.DisConnectedServer += new NetEvent(ClientClose);
                        cli.ReceivedDatagram += new NetEvent(RecvData);
                    }
                    //尝试连接客户端
                    cli.Connect(RemoteIP, RemotePort);
                }
                catch (Exception exception)
                {
                    // Failures are logged and swallowed, so callers learn the outcome only through
                    // IsConnected.
                    Log.Inner("LaserMarkAdapter_Start_Error:" + exception.Message);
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
                    if (cli.IsConnected)
                    {
                        cli.Close();
                        Log.Information(Localizer.LS("LaserMarkAdapter.RemoteStop", "激光打标连接已关闭。"), Localizer.LS("LaserMarkAdapter.PromptMessage", "提示信息"));
                    }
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
                // When disconnected, the text is dropped after a warning and nothing is queued or
                // retried.
                if (!IsConnected)
                {
                    Log.Warning(Localizer.LS("LaserMarkAdapter.LaserMarkConnectError","振镜未连接，打标指令发送失败！"));
                    return;
                }
                if (cli != null)
                {
                    //发送数据
                    cli.SendText(value);
                }
            }
        }

        /// <summary>
        /// Last size pair parsed from an "S|R|length;width" reply; both keep their previous values
        /// when a reply lacks that part.
        /// </summary>
        public double CurrentLength { get; set; }
        public double CurrentWith { get; set; }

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
                // Restores this object's serializable properties from what PresistenceService
                // holds for it, the inverse of Save.
                SerializationContext context = SerializationContext.GetContext(this);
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
                // Serializes the current property values and hands them to PresistenceService, so
                // the next Load, including the one in the constructor, restores them.
                SerializationContext context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        private void ClientConnect(object sender, NetEventArgs e)
        {
            Log.Information(Localizer.LS("LaserMarkAdapter.RemoteConnect", "激光打标已连接。"), Localizer.LS("LaserMarkAdapter.PromptMessage", "提示信息"));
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
            // Overwrites the previous reply, so ReceiveStr holds only the latest datagram, even
            // when it is not a status message.
            ReceiveStr = e.Client.Datagram;
            string data = string.Format("recv data:{0} from:{1}.", ReceiveStr, e.Client);
            Log.Inner("LaserMarkAdapter_RecvData:" + data);
            // Replies are separated by '|'. For example, "S|R|12.5;3.0" splits into S, R and
            // 12.5;3.0, giving LaserStatus 0, CurrentLength 12.5 and CurrentWith 3.0, while "S|B"
            // sets 1 and "S|E" sets 2.
            string[] indexArray = ReceiveStr.Split('|');
            // Fewer than two fields, or a first field other than S, leaves all parsed state as it
            // was.
            if(indexArray.Length < 2)
            {
                return;
            }
            if(indexArray[0] == "S")
            {
                if (indexArray[1] == "R")
                {
                    LaserStatus = 0;
                    // The size part is optional: without a third field containing ';' only the
                    // status changes.
                    if(indexArray.Length > 2 && indexArray[2].Contains(";"))
                    {
                        string[] readArry = indexArray[2].Split(';');
                        if (readArry.Length < 2)
                            return;
                        CurrentLength = double.Parse(readArry[0]);
                        CurrentWith = double.Parse(readArry[1]);
                    }
                }
                else if (indexArray[1] == "B")
                {
                    LaserStatus = 1;
                }
                else if (indexArray[1] == "E")
                {
                    LaserStatus = 2;
                }
            }
        }
    }
}
