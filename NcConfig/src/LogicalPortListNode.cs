/*
 * Wraps one mapping port as an entry in the flat logical-port list. The address, type and
 * description are read once, in the constructor. DisplayName is built from those fixed values, and
 * the grouping key, the sort key and Pinyin all come from DisplayName. That is why the sort key
 * and Pinyin can be worked out on the first read and kept.
 */
using GalaSoft.MvvmLight;
using System;

namespace NcConfig
{
    /// <summary>
    /// 逻辑口列表节点
    /// </summary>
    public class LogicalPortListNode : ViewModelBase, ILogicalPortNode
    {
        public LogicalPortListNode(MappingPort mappingPort, bool isSystemPort)
        {
            MappingPort = mappingPort;
            LogicalPort = mappingPort.LogicAddress;
            PortType = mappingPort.PortType;
            Desc = mappingPort.Desc;
            IsSystemPort = isSystemPort;
        }

        public MappingPort MappingPort
        {
            get;
            private set;
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName
        {
            // Without a description the bare address is shown. For example, Desc "Start" with
            // LogicalPort "P1" gives "Start (P1)".
            get
            {
                if (string.IsNullOrWhiteSpace(Desc))
                {
                    return LogicalPort;
                }
                else
                {
                    return Desc + " (" + LogicalPort + ")";
                }
            }
        }

        public string LogicalPort { get; } = string.Empty;

        public string Desc { get; } = string.Empty;

        public string GroupDescription
        {
            get
            {
                // This guard keeps DisplayName[0] below from indexing an empty string.
                if (string.IsNullOrWhiteSpace(DisplayName))
                {
                    return string.Empty;
                }
                // Only the first character of DisplayName is passed to the helper, so entries are
                // grouped by what the helper returns for that one character.
                return PingYinHelper.GetFirstSpell(DisplayName[0].ToString());
            }
        }

        private string sortDescription;
        public string SortDescription
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DisplayName))
                {
                    return string.Empty;
                }
                // The key is computed on the first read and kept. DisplayName depends only on
                // get-only values, so the cached key cannot go stale.
                if (string.IsNullOrEmpty(sortDescription))
                {

                    sortDescription = PingYinHelper.ConvertToAllSpell(DisplayName);
                    // Names that begin with a cased letter get a leading underscore, so they sort
                    // apart from names that begin with any other character.
                    if (Char.IsUpper(DisplayName[0]) || Char.IsLower(DisplayName[0]))
                    {
                        sortDescription = "_" + sortDescription;
                    }
                }
                return sortDescription;
            }
        }

        public PortType PortType { get; private set; }

        private string pinyin;
        public string Pinyin
        {
            get
            {
                // A blank DisplayName resets the cache to empty. Otherwise the helper's result is
                // cached once.
                if (string.IsNullOrWhiteSpace(DisplayName))
                {
                    pinyin = string.Empty;
                }
                else if (string.IsNullOrWhiteSpace(pinyin))
                {
                    pinyin = PingYinHelper.ConvertToAllSpell(DisplayName);
                    if (!string.IsNullOrEmpty(pinyin))
                    {
                        // Spaces are removed, so a search typed without spaces can still match.
                        // For example, "a b" becomes "ab".
                        pinyin = pinyin.Replace(" ", "");
                    }
                }
                return pinyin;
            }
        }

        /// <summary>
        /// List entries start expanded. Tree nodes start collapsed. The setter raises a change only
        /// when the value actually changes.
        /// </summary>
        private bool isExpanded = true;
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if (isExpanded == value)
                {
                    return;
                }
                isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        /// <summary>
        /// 系统口标志
        /// </summary>
        public bool IsSystemPort { get; }

    }
}
