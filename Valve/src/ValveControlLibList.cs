/*
 * Keeps the in-memory list of valve process libraries, loads it from and saves it to XML files,
 * and tracks which library is being edited and which is the applied system task. A lazily created
 * shared instance is reached through Instance. Most operations are bool property setters used as
 * commands: the assigned value is ignored, and setting the property is what runs the code.
 * Initialize must run before the other commands, because they index ValveControlLibIns and rely on
 * ValveLibsCounts matching its length. CurLibName is the key that the delete, show, apply and sync
 * commands match against library names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;
using CustomFlowAction;

namespace Valve
{
    /// <summary>
    /// 存储当前所创建Lib的列表，能保存当前的Lib信息；
    /// 记录当前编辑的加工任务
    /// 当新建Lib时，能存入一个新的Lib；
    /// </summary>
    public class ValveControlLibList
    {
        #region  成员
        //最大Lib数量设置
        private readonly int maxCapacity;
        //使用multi-byte:encoding，确保可以序列化和反序列化中文
        private readonly Encoding defaultEncoding;
        //用户自定义和默认的的工艺库保存的路径
        private readonly string customPath;
        private readonly string defaultPath;

        #endregion

        #region  构造函数

        /// <summary>
        /// Both file paths are read from the global settings once, here, so later changes to those
        /// settings do not affect this instance.
        /// </summary>
        public ValveControlLibList()
        {
            maxCapacity = 50;
            defaultEncoding = System.Text.Encoding.UTF8;
            customPath = Phoenix.G.Setting.ValveLibXML;
            defaultPath = Phoenix.G.Setting.DefaultValveLibXML;
            // The current and applied items start as empty placeholder libraries so they are
            // non-null before any file is loaded, while ValveControlLibIns stays unset until
            // Initialize runs.
            curLibItem = new ValveControlLib();
            _appliedItem = new ValveControlLib();
        }


        /// <summary>  
        /// 析构函数  
        /// </summary>  
        ~ValveControlLibList() { }

        #endregion

        #region  1. 属性成员
        //工艺库数目属性
        public int ValveLibsCounts
        {
            // A separate counter rather than the list's Count; every loop below uses it as the
            // bound, so each command that changes the list also updates it.
            get;
            set;
        }

        //保存ValveControlLib实例列表的属性
        public List<ValveControlLib> ValveControlLibIns { get; set; }

        //当前加工任务实例
        private ValveControlLib curLibItem;
        public ValveControlLib CurLibItem
        {
            get
            {
                return curLibItem;
            }
            set { curLibItem = value; }
        }
        
        /// <summary>
        /// Fallback returned by AppliedItem when no library in the list is flagged as the system
        /// task.
        /// </summary>
        private ValveControlLib _appliedItem;
        /// <summary>
        /// 当前工作任务
        /// </summary>
        [NoCache]
        public ValveControlLib AppliedItem
        {
            get
            {
                // Returns the first library flagged IsSystemTask; if none is flagged, the
                // placeholder created in the constructor is returned.
                return (from t in ValveControlLibIns where t.IsSystemTask select t).FirstOrDefault()
                    ?? _appliedItem;
            }
        }

        //当前操作的工艺库名称属性
        public string CurLibName { get; set; }
        //新建的工艺库名称属性
        public string NewLibName { get; set; }
        #endregion

        #region 2. 方法
        #region 2.1 单例
        /// <summary>
        /// Factory for the Lazy below; the default Lazy mode creates the instance once, on the
        /// first read of Instance, even when several threads read it at once.
        /// </summary>
        private static ValveControlLibList GetInstance()
        {
            return new ValveControlLibList();
        }


        //保证 ValveControlLibList 的单例性
        public static Lazy<ValveControlLibList> instance = new Lazy<ValveControlLibList>(GetInstance);

        public static ValveControlLibList Instance
        {
            get
            {
                return instance.Value;
            }
        }
        #endregion

        #region 2.2 序列化与反序列化
        //从XML序列化文件中初始化，加载工艺库
        internal static bool ReadFromXML<T>(ref T list, string path, Encoding encoding)
        {
            // Deserializes only when the reference is still null, so a list loaded earlier is
            // never overwritten; read errors are swallowed and show up only as a false result.
            if (list == null)
            {
                try
                {
                    list = XmlSerializeHelper.XmlDeserializeFromFile<T>(path, encoding);
                }
                catch (Exception)
                {
                }
            }

            return list != null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public bool Initialize
        {
            set
            {
                // Starts from an empty list so that, if neither XML file can be read, the count
                // and selection logic below still work on zero items.
                ValveControlLibIns = new List<ValveControlLib>();                
                LoadFromXml = true;
            }
        }

        public bool LoadFromXml
        {
            set
            {
                // Shared by both reads: once the custom file loads, this is non-null, so the
                // default-file read below skips deserializing and just returns true. The default
                // file is therefore used only when the custom file is missing or unreadable.
                List<ValveControlLib> newValveLibLists = null;
                if (File.Exists(customPath))
                {
                    if (ReadFromXML(ref newValveLibLists, customPath, defaultEncoding))
                    {
                        ValveControlLibIns = newValveLibLists;
                    }
                    else
                    {
                        Log.Warning(Localizer.LS("Valve.CustomFileError", "工艺库数据丢失，请重新设置。"));
                    }
                }
                if (ReadFromXML(ref newValveLibLists, defaultPath, defaultEncoding))
                {
                    ValveControlLibIns = newValveLibLists;
                }
                // Re-syncs the counter with whatever list is now held, loaded or still empty.
                ValveLibsCounts = ValveControlLibIns.Count();
                // The library flagged as system task becomes the one being edited; the early
                // return skips the fallback.
                for(int i=0;i< ValveLibsCounts; i++)
                {
                    if (ValveControlLibIns[i].IsSystemTask)
                    {
                        CurLibName = ValveControlLibIns[i].ValveLibName;
                        CurLibItem = ValveControlLibIns[i];
                        return;
                    }
                }
                // With no system task, the last library is selected; with an empty list nothing is
                // selected and the placeholder remains current.
                if (ValveLibsCounts>0)
                {
                    CurLibName = ValveControlLibIns[ValveLibsCounts-1].ValveLibName;
                    CurLibItem = ValveControlLibIns[ValveLibsCounts - 1];
                } 
            } 
        }
        #endregion
        #region 2.3 导入导出
        /// <summary>
        /// 导出XML文件
        /// </summary>
        public bool ExportXMLFile
        {
            set
            {
                //1.打开保存路径
                var save = new SaveFileDialog();
                save.Filter = "(*.xml)|*.xml;";
                var a = save.ShowDialog();
                string filePath = string.Empty;
                // Only a confirmed dialog writes the whole list to the chosen file; the custom
                // save path is not changed.
                if (a == DialogResult.OK || a == DialogResult.OK)
                {
                    filePath = save.FileName;
                    //2.保存路径并且导出XML文件
                    XmlSerializeHelper.XmlSerializeToFile(ValveControlLibIns, filePath, defaultEncoding);
                }
            }
        }

        /// <summary>
        /// 导入XML文件
        /// </summary>
        public bool ImportXMLFile
        {
            set
            {
                //1.打开导入路径
                var load = new OpenFileDialog();
                load.Filter = "(*.xml)|*.xml;";
                var a = load.ShowDialog();
                // On cancel the list is left as is, but the count and selection below are still
                // recomputed.
                if (a == DialogResult.OK || a == DialogResult.OK)
                {
                    string filePath = load.FileName;
                    // Empties the old list object in place, so any other holder of that reference
                    // sees it empty. If the file cannot be read, the exception escapes before this
                    // clear.
                    var importedLibs = XmlSerializeHelper.XmlDeserializeFromFile<List<ValveControlLib>>(filePath, defaultEncoding);
                    ValveControlLibIns.RemoveRange(0, ValveControlLibIns.Count);
                    ValveControlLibIns = importedLibs;
                    //为使导入的任务也能调度，将导入的任务置为当前任务
                    Phoenix.G.Valve.IsImport = true;
                }
                // Unlike LoadFromXml, the fallback here picks the first library, not the last. For
                // example, three imported libraries with none flagged select index 0.
                ValveLibsCounts = ValveControlLibIns.Count();
                //此时ValveLibsCounts应当大于0
                for (int i=0;i< ValveLibsCounts; i++)
                {
                    if (ValveControlLibIns[i].IsSystemTask)
                    {
                        CurLibName = ValveControlLibIns[i].ValveLibName;
                        CurLibItem = ValveControlLibIns[i];
                        return;
                    }
                }
                if (ValveLibsCounts > 0)
                {
                    CurLibName = ValveControlLibIns[0].ValveLibName;
                    CurLibItem = ValveControlLibIns[0];
                }
            }
        }
        #endregion

        #region 2.4 添加，删除，当前保存，当前选择，设置系统工作属性
        /// <summary>
        /// 添加界面的工艺库
        /// </summary>
        public bool AddItem
        {
            set
            {
                // maxCapacity is 50, so with 50 libraries the add is refused with a warning and
                // nothing changes.
                if (ValveLibsCounts >= maxCapacity)
                {
                    Log.Warning(Localizer.LS("Code.Valve.OutofRange", "当前加工任务列表数目超限，不能继续添加！"));
                    return;
                }
                // Counter is raised together with the Add below to keep the two equal.
                ValveLibsCounts++;
                ValveControlLib libItem = new ValveControlLib
                {
                    ValveLibName = NewLibName
                };
                ValveControlLibIns.Add(libItem);
                // The name is consumed, so the next add needs a new NewLibName to be set first.
                NewLibName = "";
                //添加当前任务为新建任务
                CurLibItem = libItem;
                CurLibName = libItem.ValveLibName;
            }
        }

        /// <summary>
        /// 删除界面的工艺库
        /// </summary>
        public bool DeleteItem
        {
            set
            {
                // A list with a single library is never deleted from.
                if (ValveLibsCounts <= 1)
                {
                    return;
                }
                // Walks backward so that RemoveAt does not shift entries still to be visited, and
                // removes every entry whose name matches. For example, with names A, B, A and
                // CurLibName A, indices 2 and 0 go and B remains. CurLibItem is not changed.
                for (int i = ValveLibsCounts - 1; i >= 0; i--)
                {
                    if (CurLibName == ValveControlLibIns[i].ValveLibName)
                    {
                        ValveControlLibIns.RemoveAt(i);
                        ValveLibsCounts--;
                    }
                }
            }
        }

        /// <summary>
        /// 显示当前工艺库
        /// </summary>
        public bool ShowItem
        {
            set
            {
                // A null name matches nothing, so the current item stays as it was.
                if (CurLibName == null)
                {
                    return;
                }
                for (int i = 0; i < ValveLibsCounts; i++)
                {
                    // Only the first matching name is selected; if no name matches, CurLibItem is
                    // not changed.
                    if (CurLibName == ValveControlLibIns[i].ValveLibName)
                    {
                        CurLibItem = ValveControlLibIns[i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 应用当前工艺库
        /// </summary>
        public bool ApplyItem
        {
            set
            {
                if (CurLibName == null)
                {
                    return;
                }
                for (int i = 0; i < ValveLibsCounts; i++)
                {
                    if (CurLibName == ValveControlLibIns[i].ValveLibName)
                    {
                        // Every library named CurLibName gets the flag and all others lose it, so
                        // AppliedItem and GetSystemLibName then find this library.
                        ValveControlLibIns[i].IsSystemTask = true;
                        // CurLibItem is flagged too, in case it is a different object from the
                        // list entry of the same name.
                        CurLibItem.IsSystemTask = true;
                    }
                    else
                    {
                        ValveControlLibIns[i].IsSystemTask = false;
                    }
                }
            }
        }

        /// <summary>
        /// 保存当前的计算结果
        /// </summary>
        public bool SyncItem
        {
            set
            {
                if (CurLibName == null)
                {
                    return;
                }
                for (int i = 0; i < ValveLibsCounts; i++)
                {
                    if (CurLibName == ValveControlLibIns[i].ValveLibName)
                    {
                        // Puts the CurLibItem reference itself into the list slot of the first
                        // matching name, so later edits to CurLibItem are seen through the list.
                        ValveControlLibIns[i] = CurLibItem;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 写入临时修改到工艺库
        /// </summary>
        public bool SaveToXml
        {
            set
            {
                // Writes the whole list only to the custom path, which LoadFromXml reads first on
                // the next start.
                XmlSerializeHelper.XmlSerializeToFile(ValveControlLibIns, customPath, defaultEncoding);
            }

        }
        #endregion

        #region 2.5 获取系统任务名称
        //获取当前的系统任务
        public string GetSystemLibName
        {
            get
            {
                string systemLibName = string.Empty; ;
                // Returns the name of the first flagged library, or an empty string when none is
                // flagged.
                for (int i = 0; i < ValveLibsCounts; i++)
                {
                    if (ValveControlLibIns[i].IsSystemTask)
                    {
                        systemLibName = ValveControlLibIns[i].ValveLibName;
                        break;
                    }
                }
                return systemLibName;
            }
        }
        #endregion
        #endregion        
    }
}
