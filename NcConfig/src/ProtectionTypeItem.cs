/*
 * Wraps a ProtectionType so lists can show its localized name, with ToString looking up one
 * resource string per known protection type.
 */
using System;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using ICSharpCode.Core;

namespace NcConfig
{
    public class ProtectionTypeItem
    {
        public ProtectionType Type { get; set; }

        /// <summary>
        /// When a WPF list shows these items without a template or display path, this text is what
        /// appears.
        /// </summary>
        public override string ToString()
        {
            switch (this.Type)
            {
                case ProtectionType.Open:
                    return ResourceService.GetString("NcConfig.Topology.PortProtectionType.Open");
                case ProtectionType.Close:
                    return ResourceService.GetString("NcConfig.Topology.PortProtectionType.Close");
                case ProtectionType.Follow:
                    return ResourceService.GetString("NcConfig.Topology.PortProtectionType.Follow");
                case ProtectionType.Hold:
                    return ResourceService.GetString("NcConfig.Topology.PortProtectionType.Hold");
                case ProtectionType.RFollow:
                    return ResourceService.GetString("NcConfig.Topology.PortProtectionType.RFollow");
                // Any ProtectionType value not listed above displays as an empty string rather
                // than throwing.
                default:
                    return "";
            }
        }
    }
}
