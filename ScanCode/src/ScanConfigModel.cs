/*
 * Root of the scan configuration read from XML. A new instance leaves CommonConfig and FileConfig
 * null.
 */
using System;
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Path = System.IO.Path;

namespace ScanCode
{
    //通用配置参数
    public class ScanConfigModel
    {
        public CommonConfigModel CommonConfig { get; set; }

        public FileModel FileConfig { get; set; }

        public string TimeZone { get; set; }
    }
}
