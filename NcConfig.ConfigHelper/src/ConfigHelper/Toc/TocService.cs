/*
 * Builds and caches the merged set of toc folders taken from the boot, default-config and OEM
 * levels listed in a policy file, where a later merged level replaces an earlier toc of the same
 * name and links to it as its base. A single shared instance caches the merged dictionary, the
 * name order read from a Tocs.lua file through the Phoenix Lua interpreter (with a regex-built
 * script as fallback) and the toc list in that order. RefreshTocsLuaFile rewrites the OEM Tocs.lua
 * from the folders on disk and then clears those caches, so the next property read reloads them.
 * For the browser view it turns every toc folder into a tree of solution items, showing by default
 * only the toc file and the files named in that toc's Manifest. Path helpers map files from the
 * boot or default folders into the OEM folder, copying the whole toc folder there before a save.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NLua;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using Bravevia.Phoenix.ExternalLibrary;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;

namespace NcConfig.ConfigHelper.Toc
{
	/// <summary>
	/// 8.7.4  把目录为的内容给解决掉解决掉
	/// </summary>
	public class TocService
	{
		//实例
		private static TocService instance=null;
		
		//有任何方法引起这个两个变量变化都需要把他们先赋值为null
		private string tocsLuaPath;
		/// <summary>
		/// Keyed by toc name, case-insensitively, and filled by GetTocsDictionary.
		/// </summary>
		private Dictionary<string, TocDirectory> tocsDictionary;
		/// <summary>
		/// Toc names in the order of the Tocs.__TocFiles entries; an entry that is not a table
		/// holds an empty string.
		/// </summary>
		private List<string> sortedTocsNameList;
		/// <summary>
		/// Tocs listed in Tocs.lua in their listed order, followed by the unlisted tocs.
		/// </summary>
		private List<TocDirectory> sortedTocsList;

        /// <summary>
        /// Cached tree for the browser; its single root is built by CreateTree.
        /// </summary>
        private ObservableCollection<ISolutionItem> tocTree;
        /// <summary>
        /// Flattened copy of tocTree, cleared whenever the tree is rebuilt.
        /// </summary>
        private List<ISolutionItem> tocItemList;
        public const string TOCS_FOLDER_NAME="Tocs";
        public const string EXTENSION_TOC=".toc";
        public const string EXTENSION_PLC=".plc";
        public const string EXTENSION_MOD=".mod";
        public const string EXTENSION_TARGET=".target";
        public const string EXTENSION_NCPROG = ".ncprog";
        
		public static TocService Instance{
			get{
				if(instance==null){
					instance=new TocService();
				}
				return instance;
			}
		}
		
		/// <summary>
		/// The path is only ever produced as the out value of GetTocsDictionary, so reading it
		/// while it is empty triggers a full folder scan. It stays empty when no merged level has a
		/// Tocs.lua, and then every read scans again.
		/// </summary>
		public string TocsLuaPath {
			get {
				if(string.IsNullOrEmpty(this.tocsLuaPath)){
					tocsDictionary=GetTocsDictionary(out tocsLuaPath);
				}
				return tocsLuaPath;
			}
		}
		
		public Dictionary<string, TocDirectory> TocsDictionary {
			get {
				// An empty dictionary counts as not loaded. The name list and sorted list are
				// rebuilt together with it, so all three come from the same Lua path.
				if(tocsDictionary==null ||tocsDictionary.Count<=0){
					tocsDictionary=GetTocsDictionary(out tocsLuaPath);
					sortedTocsNameList=GetSortedTocsNameList(tocsLuaPath);
					sortedTocsList=GetTocsSortedList(tocsDictionary,sortedTocsNameList);
				}
				return tocsDictionary;
			}
			set {
				tocsDictionary = value;
			}
		}
		
		private Dictionary<string,TocDirectory> GetTocsDictionary(out string luaConfigPath)
		{
			// The path ends up as the Tocs.lua of the last merged level whose file exists; if the
			// policy gives boot, default, then OEM and only boot and OEM have the file, the OEM
			// path wins.
			luaConfigPath="";
			Dictionary<string, TocDirectory> tocsDict = new Dictionary<string, TocDirectory>(StringComparer.OrdinalIgnoreCase);
			// Adds each toc folder of one level. For example, "Axis" found first at Boot and then
			// at OEM becomes OEMModify with the boot entry as BaseToc, while the same name at
			// DefaultConfig becomes Default with that base. A name first seen at OEM is OEMNew.
			Action<string,ConfigPolicyObject.ConfigType> UpdateTocDictionary=delegate( string folder, ConfigPolicyObject.ConfigType type ){
				DirectoryInfo tocsDir = new DirectoryInfo(folder);
			if(tocsDir.Exists)
			{
				var tocFolders = tocsDir.GetDirectories();
				foreach (var dir in tocFolders) {
					// Folder names containing ".delete" are skipped, so such a folder hides
					// nothing from lower levels and adds nothing.
					if(dir.Name.Contains(".delete"))
						continue;
					TocDirectory tocDir = new TocDirectory(dir.FullName);
					if(tocDir.TocFileExist){
						var tocName = tocDir.TocName;
						if(tocsDict.ContainsKey(tocName)){
							var baseToc=tocsDict[tocName];
							if(baseToc.TocType==TocType.Boot||baseToc.TocType==TocType.Default){
								if(type==ConfigPolicyObject.ConfigType.OEMConfig)
									tocDir.TocType=TocType.OEMModify;
							}
							if(type==ConfigPolicyObject.ConfigType.DefaultConfig)
								tocDir.TocType=TocType.Default;
							//把下一级别的内容设置掉
							tocDir.BaseToc=baseToc;
						}else{
							if(type==ConfigPolicyObject.ConfigType.Boot)
								tocDir.TocType= TocType.Boot;
							else if(type==ConfigPolicyObject.ConfigType.DefaultConfig)
								tocDir.TocType= TocType.Default;
							else if(type==ConfigPolicyObject.ConfigType.OEMConfig)
								tocDir.TocType=TocType.OEMNew;
						}
						// Replaces any earlier entry, so the last level processed owns the name.
						tocsDict[tocName]=tocDir;
					}
				}
			}
				
			};
			
			var tocConfigPath=System.IO.Path.Combine(SD.PropertyService.DataDirectory,"NcConfig","ThreeLevel.cfg");
			var policy = new ConfigPolicy();
			// If Init fails, the result is an empty dictionary and an empty Lua path.
			if (policy.Init(tocConfigPath, TOCS_FOLDER_NAME)) {
				ConfigPolicyObject p = policy.GetNextPolicyObject();
				
				while (p != null)
				{
                    // A node's own strategy overrides the policy-wide one; levels that are not
                    // Merge are skipped entirely, including their Tocs.lua.
                    ConfigPolicy.FusionStrategyType? ftype = policy.FusionStrategy;
                    if (p.NodeFusionStrategy.HasValue)
                        ftype = p.NodeFusionStrategy.Value;
                    if(ftype.HasValue&& ftype.Value== ConfigPolicy.FusionStrategyType.Merge)
                    {
                        string ccPath = "";
                        if (p.ConfigFileType == ConfigPolicyObject.ConfigType.Boot)
                        {
                            ccPath = BootDir;
                            if(System.IO.File.Exists(BinLuaFile)){
                            	luaConfigPath=BinLuaFile;
                            }
                        }
                        else if (p.ConfigFileType == ConfigPolicyObject.ConfigType.DefaultConfig)
                        {
                            ccPath = DefaultDir;
                             if(System.IO.File.Exists(DefaultConfigLuaFile)){
                            	luaConfigPath=DefaultConfigLuaFile;
                            }
                        }
                        else if (p.ConfigFileType == ConfigPolicyObject.ConfigType.OEMConfig)
                        {
                            ccPath = OEMDir;
                             if(System.IO.File.Exists(OEMLuaFile)){
                            	luaConfigPath=OEMLuaFile;
                            }
                        }
                        // Two toc files with the same base name in one level abort the whole load;
                        // the message ends with both paths.
                        if (!CheckSameToc(ccPath, out string strError))
                            throw new Exception
                                (ResourceService.GetString("NcConfig.Tocs.HasSameToc") + strError);

                        UpdateTocDictionary(ccPath, p.ConfigFileType);
                    }
					p = policy.GetNextPolicyObject();
				}
			}
			
			return tocsDict;
		}
		
		public List<string> SortedTocsNameList {
			get {
				if(sortedTocsNameList==null||sortedTocsNameList.Count<=0){
					// Going through TocsLuaPath can itself trigger the full dictionary load.
					sortedTocsNameList=GetSortedTocsNameList(this.TocsLuaPath);
				}
				return sortedTocsNameList;
			}
			set {
				sortedTocsNameList = value;
			}
		}
		
		public List<TocDirectory> SortedTocsList {
			get {
				if(sortedTocsList==null||sortedTocsList.Count<=0){
					sortedTocsList=GetTocsSortedList(this.TocsDictionary,this.SortedTocsNameList);
				}
				return sortedTocsList;
			}
			set {
				sortedTocsList = value;
			}
		}
		
		/// <summary>
		/// Sets IsEnable to true for every toc named in tocIndex and never sets it to false. Listed
		/// tocs take their index slot and the rest follow in dictionary order. Example: index
		/// ["A","","C"] with tocs C, B, A gives slots [A, null, C] plus [B], returning A, C, B;
		/// names with no folder leave null slots that are dropped.
		/// </summary>
		private List<TocDirectory> GetTocsSortedList(Dictionary<string, TocDirectory> tocs,List<string> tocIndex)
		{
			List<TocDirectory> tocList=new List<TocDirectory>();
			var tocArray=tocs.Values.ToList();
			tocArray.ForEach(toc=>{
			                 		var name=toc.TocName;
			                 		if(tocIndex.FindIndex(lua=>{
			                 		                      	 	return lua.Equals(name,StringComparison.OrdinalIgnoreCase);
			                 		                      	 })>=0){
			                 			toc.IsEnable=true;
			                 		}
			                 	});
			
			var tRet=new TocDirectory[tocIndex.Count];
			var tRetList=new List<TocDirectory>();
			//先把lua文件中配置在Tocs.lua中的文件按顺序给放置好
			foreach (var toc in tocArray) {
				var tocName=toc.TocName;
				// If two index entries differ only in case, FindIndex returns the first, so the
				// toc fills only that slot.
				var index=tocIndex.FindIndex(lua=>{
				                      	return lua.Equals(tocName,StringComparison.OrdinalIgnoreCase);
				                      });
				if(index>=0){
					tRet[index]=toc;
				}else{
					tRetList.Add(toc);
				}
			}
			//然后把剩余的部分放到后面
			tRet.Concat(tRetList).ForEach(toc=>{
			                              	if(toc!=null){
			                              		tocList.Add(toc);
			                              	}
			                              });
			
			return tocList;
		}
		
		#region Encrypt
		public bool IsNotEncrypted(string filePath)
		{
			// FileShare.ReadWrite lets the check run while an editor holds the file open for
			// writing.
			using (FileStream fs = System.IO.File.Open(filePath,System.IO.FileMode.Open,FileAccess.Read,FileShare.ReadWrite))
			{
                byte[] bytes = new byte[5];
                // A file shorter than five bytes leaves the rest zero, so it never matches the
                // marker and counts as not encrypted.
                fs.Read(bytes, 0, 5);
                if(!Encoding.Default.GetString(bytes).Equals("\x1b" + "ZuaR")){
					return true;
				}
			}
			return false;
		}
		#endregion
		
	
		#region NcConfigBrowser 界面显示相关
		
		/// <summary>
		/// 返回tree对象
		/// </summary>
		public ObservableCollection<ISolutionItem> TocTree
        {
            get
            {
                // CreateTree always returns one root item, so after the first build the cached
                // tree is reused on later reads.
                if (this.tocTree == null || this.tocTree.Count <= 0)
                {
                    this.tocTree = new ObservableCollection<ISolutionItem>(CreateTree());
                    tocItemList = null;
                }
                return tocTree;
            }
        }
		
		private List<ISolutionItem> CreateTree()
		{
			// Reading TocsDictionary here may trigger the full folder load. The tocs are added in
			// dictionary order, not in the Tocs.lua order.
			List<ISolutionItem> items = new List<ISolutionItem>();
            SolutionItem ncstudio = new SolutionItem();
            ncstudio.Name = "NcStudio";
            ncstudio.ParentID = "";
            ncstudio.ID = "ncstudio";
            ncstudio.ImageSource = @"ConfigTree.32x32.NcStudio";
            ncstudio.IsExpanded = true;
            items.Add(ncstudio);

            SolutionItem tocs = new SolutionItem();
            tocs.Name = TOCS_FOLDER_NAME;
            tocs.ParentID = "ncstudio";
            tocs.ImageSource = @"ConfigTree.16x16.Tocs";
            tocs.ID = "tocs";
            tocs.IsExpanded = true;
            ncstudio.ChildItems.Add(tocs);

			foreach(var toc in this.TocsDictionary){
				// These are the same TocDirectory objects held in the cached dictionary, so the
				// parent ID and child items are set on the cached entries.
				toc.Value.ParentID="tocs";
                tocs.ChildItems.Add(toc.Value);
				//添加文件夹、toc文件
				this.AddTocFile(toc.Value);
			}
			return items;
		}
		
		/// <summary>
		/// 把树形结构展开成列表
		/// </summary>
		public List<ISolutionItem> TocItemList
		{
			get
			{
				if (this.tocItemList == null || this.tocItemList.Count <= 0)
				{
					this.tocItemList = TreeToList(this.TocTree);
				}
				return tocItemList;
			}
		}
		
		private List<ISolutionItem> TreeToList(IEnumerable<ISolutionItem> tree)
		{
			// Lists all siblings before any of their descendants at each level: root R with
			// children T and U, where T has A, yields [R, T, U, A].
			List<ISolutionItem> items = new List<ISolutionItem>();
			items.AddRange(tree);
			foreach (var treeItem in tree)
			{
				if (treeItem != null && treeItem.ChildItems.Count > 0)
				{
					var childList = TreeToList(treeItem.ChildItems);
					if (childList.Count > 0)
						items.AddRange(childList);
				}
			}
			return items;
		}
		
		/// <summary>
		/// 开始加载下面的可识别文件。
		/// </summary>
		/// <param name="item">目录节点</param>
		private void AddTocFile(ISolutionDirectoryItem item)
        {
            try
            {
                // Only TocDirectory items get children: subfolders become NormalDirectory branches
                // recursively, and top-level files are checked against the Manifest. Any exception
                // is written to the build message view, and the node keeps the children added so
                // far.
                TocDirectory tocDirectory = item as TocDirectory;
				if(tocDirectory!=null){
					DirectoryInfo[] directories = tocDirectory.DirectoryInfo.GetDirectories();
					if( directories.Length > 0 )
					{            		
						foreach(DirectoryInfo direcoty in directories)
						{
							this.BuildChildDirectory(tocDirectory,tocDirectory, direcoty);
						}
					}
					string tocFileName=tocDirectory.TocName;
					FileInfo[] Files = tocDirectory.DirectoryInfo.GetFiles();
					if(Files.Length>0){
						// The Manifest is read once per toc and only when the toc folder has
						// top-level files.
						var tocFlieList=this.GetTocFlieList(tocDirectory);
						foreach(var f in Files){
							this.AddItem(f,tocDirectory,tocDirectory,tocFlieList);
						}
					}
				}
            }
            catch (Exception e)
            {
            	TaskService.BuildMessageViewCategory.AppendLine(e.Message +Environment.NewLine + e.StackTrace);

            }
        }
		
		/// <summary>
		/// 增加节点元素
		/// </summary>
		/// <param name="file">文件对象</param>
		/// <param name="tocDirectory">所属的toc目录</param>
		/// <param name="parentItem">上级项的数据</param>
		/// <param name="tocIncludeFile">默认显示的文件列表</param>
		private void AddItem(
			FileInfo file,TocDirectory tocDirectory,
			ISolutionDirectoryItem parentItem,Dictionary<string,bool> tocIncludeFile=null)
        {
        	//加密文件不能显示
        	if(!this.IsNotEncrypted(file.FullName))
        		return;

        	// Encrypted files have already been skipped, so they never appear in the tree.
        	var item=new TocFile(file.FullName){TocDirectory=tocDirectory};
            item.ParentID = parentItem.ID;
            // Files inside subfolders are passed no list, so they always start hidden; a top-level
            // file shows by default if it is the .toc file or is named in the Manifest.
            if(tocIncludeFile!=null&&(tocIncludeFile.ContainsKey(file.Name.ToLower())||IsFileType(file.Name,EXTENSION_TOC))){
	            item.IsDefaultShow=true;
	            item.IsShow=true;
            }else{
	            item.IsDefaultShow=false;
	            item.IsShow=false;
            }
            parentItem.ChildItems.Add(item);
		}
		
		private void BuildChildDirectory(ISolutionDirectoryItem parentItem,TocDirectory tocDirectory,DirectoryInfo directory)
		{
			// Adds a folder's files before its subfolders, depth first; every item keeps a
			// reference to the toc that owns it.
			var item=new NormalDirectory(directory.FullName){TocDirectory=tocDirectory};
            item.ParentID = parentItem.ID;
            parentItem.ChildItems.Add(item);
            foreach (FileInfo f in directory.GetFiles())
            {
				this.AddItem(f,tocDirectory,item);
            }
            
            foreach(var dir in directory.GetDirectories()){
				this.BuildChildDirectory(item,tocDirectory,dir);
            }
		}
		
		/// <summary>
		/// 把toc中的显示内容读取出来，看那些文件是默认显示
		/// </summary>
		/// <param name="tocDirectory"></param>
		/// <returns></returns>
		private Dictionary<string,bool> GetTocFlieList(TocDirectory tocDirectory){
			// Finds "Tocs.<TocName>.Manifest = { ... }", takes the first brace block, strips the
			// braces, splits it on commas and trims spaces and quotes: {"a.plc", "b.mod"} gives
			// keys a.plc and b.mod. With no Manifest the only key is the empty string, so no real
			// file matches.
			Dictionary<string,bool> tocIncludeFile=new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);//可显示文件的列表
			var tocPath=tocDirectory.TocFileFullPath;
			if(File.Exists(tocPath)){
				var tocText=File.ReadAllText(tocPath);

				var regexString="{[^}]+}";
				//根据当前目录名生成正则表达式
				Regex regex1 = new Regex(
					@"Tocs."+tocDirectory.TocName+@".Manifest\s?=\s?"+regexString,RegexOptions.Multiline);
				var manifestText=regex1.Match(tocText).Value;
				manifestText=new Regex(regexString).Match(manifestText).Value.Trim(new char[]{'{','}'});
				foreach(var manifest in manifestText.Split(new char[]{','})){
					var fileName=manifest.Trim().Trim(new char[]{'"'});
					tocIncludeFile[fileName.ToLower()]=true;
				}
			}
			return tocIncludeFile;
		}
		#endregion

		#region Toc目录相关
		
		//检查是否有toc名字相同的toc, 没有返回TRUE
		private bool CheckSameToc(string tocsFolderPath, out string errorFile)
		{
			// A missing level folder counts as having no duplicates.
			var isOK = true;
			errorFile = "";

			var folderInfo = new DirectoryInfo(tocsFolderPath);
			if (!folderInfo.Exists) return isOK;

			var tocDirs = folderInfo.GetDirectories();

			var tocSearchFilter = "*" + TocService.EXTENSION_TOC;
			var tocFileDict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			// Compares toc file base names across all toc folders of this one level and stops at
			// the first repeat; errorFile holds "newPath;firstPath".
			foreach (var tocDir in tocDirs)
			{
				var tocFiles = tocDir.GetFiles(tocSearchFilter);
				if (tocFiles.Length <= 0) continue;

				foreach (var tocFile in tocFiles)
				{
					var tocName = System.IO.Path.GetFileNameWithoutExtension(tocFile.FullName);
					if (tocFileDict.ContainsKey(tocName)){
						isOK = false;
						errorFile = tocFile.FullName + ";" + tocFileDict[tocName];
						break;
					}
					tocFileDict.Add(tocName, tocFile.FullName);
				}

				if (!isOK) break;
			}

			return isOK;
		}
		
		//按规则（首字母必须是字母，且只能含有字母、数字和下划线）检查文件名是否符合规范
		public bool CheckFileName(string name)
		{
			// "Axis_1" passes; "1Axis", "Axis-1" and the empty string fail.
			var reload = "(^[a-zA-Z])([a-zA-Z0-9_]*$)";
			return Regex.IsMatch(name, reload);
		}
		
		public bool CheckTocName(string fileName, out string message)
		{
			bool isOk;

			try
			{
				// The message is a resource key, not display text.
				message = "NcConfig.Toc.InvalidName";

				var pureFileName = Path.GetFileNameWithoutExtension(fileName);

				if (!CheckFileName(pureFileName)) return false;

				//命名必须是目标目录不存在才可以命名
                if(TocsDictionary.ContainsKey(pureFileName)){
                	message = "NcConfig.Toc.RepeatTocOrFile";
                	return false;
                }
				isOk = true;
			}
			catch (Exception e)
			{
				isOk = false;
				message = "NcConfig.Toc.InvalidName";
				TaskService.BuildMessageViewCategory.AppendLine(e.Message + Environment.NewLine + e.StackTrace);
			}
			return isOk;
		}
		
		
		//在tocs.lua文件中检查是否一致
		public bool CheckTocCanEnable(string name)
		{
			// The pattern needs the quoted name on the same line after "Tocs.__TocFiles". The
			// result is false only when that matches somewhere in the file text but not in the
			// extracted table text; an absent name gives true.
			bool isOk = true;
			var text=this.GetTocsLuaFileText();
			var tocFileText=this.GetTocFileTabelText(text);
			Regex regex=new Regex(@"(.*)Tocs.__TocFiles(.*)"""+name+@"""");
			if(!regex.IsMatch(tocFileText)){
				if(regex.IsMatch(text))
					isOk=false;
			}
			return isOk;
		}
		
		/// <summary>
		/// 从Toc.lua文件中获取排序后的列表
		/// </summary>
		/// <param name="luaPath">lua文件的路径</param>
		/// <returns>排序后的列表</returns>
		private List<string> GetSortedTocsNameList(string luaPath)
        {
        	// The list follows the order in which the returned dictionary enumerates its values,
        	// and each position becomes the slot index used by GetTocsSortedList.
        	List<string> result=new List<string>();
        	var luaTocFilesdt = GetTocsLuaDictionary(luaPath);
			var tables = luaTocFilesdt.Values.ToList();
			result=tables.ConvertAll(obj=>{
				               		 	var str="";
				               		 	LuaTable table=obj as LuaTable;
				               		 	// Entries that are not tables become "" so the positions
				               		 	// of the other names do not shift.
				               		 	// The name is the entry's first item: Lua index 1.
				               		 	if(table!=null)
				               		 		str=table[1].ToString();
				               		 	return str;
				               		 });
			return result;
        }
		// 从文件中获取Toc.lua解析对象
		private Dictionary<object, object> GetTocsLuaDictionary(string luaPath)
		{
			Phoenix phoenix =Phoenix.Instance;			
			var tocsLuaData=new Dictionary<object, object>();
			var ret=true;
			// An empty or missing path, or a Lua error anywhere in the file, sends control to the
			// fallback below.
			try {
				phoenix.DoFile(luaPath);
				tocsLuaData=phoenix.GetTableItemsByPath("Tocs.__TocFiles");
				
			} catch (Exception) {
				ret=false;
			}
			
			// The fallback always reads the OEM Tocs.lua, not luaPath, and that read may first
			// copy a lower-level file into the OEM folder. It runs only the table block after the
			// local lines that define the four setting paths; errors in this step are not caught
			// here.
			if(!ret){
				var luaText=this.GetTocsLuaFileText();
				var tocsText=this.GetTocFileTabelText(luaText);
				StringBuilder sb=new StringBuilder();
				
				var pathNames = new String[]{"Setting.TocsDir","Setting.BootDir","Setting.OEMConfigDir","Setting.DefaultConfigDir"};
				foreach(var pathName in pathNames){
				    // Matches a whole line such as "local tocsDir = Setting.TocsDir;", where the
				    // name is followed by whitespace or a semicolon.
				    Regex regexFindLuaTocConfigItems = new Regex(@"^local\s(.*)"+pathName+@"(([\s\t\n]|(;)))",RegexOptions.Multiline);
				    var item=regexFindLuaTocConfigItems.Match(luaText).Value;
				    if(!string.IsNullOrEmpty(item)){
				    	sb.AppendLine(item);
				    }
				}
				sb.AppendLine("local Tocs={ }");
				sb.AppendLine(tocsText);
				sb.AppendLine("return Tocs.__TocFiles");
				
				var objs=Phoenix.Instance.DoString(sb.ToString());
				tocsLuaData = Phoenix.Instance.GetTableItems(objs[0]);
			}
			
			return tocsLuaData;
		}
		
		//从Tocs.lua文件中读取Tocs.__TocFile变量定义
		private string GetTocFileTabelText(string luaText)
		{
			//使用正则表达式把函数的正文内容摘取出来
			Regex regexReadLuaTocDefItem = new Regex(@"Tocs.__TocFiles\s?=[\s\t\n]+?{([\s\S]*?)\n}");

			return regexReadLuaTocDefItem.Match(luaText).Value;	    	    
		}
		
		//创建Tocs.lua文件
		private string CreateTocsLuaFile(List<TocDirectory> tocList)
		{
			var luaText=this.GetTocsLuaFileText();
			var tocsText=this.GetTocFileTabelText(luaText);
			 
			StringBuilder strBuilder = new StringBuilder();
			// Template params are put in front of the file text only when the text has no "local
			// <key>" line for them yet.
			var nodeList=this.GetTocsLuaConfig("params/param");
			foreach (XmlNode luaNode in nodeList)
			{
				var key=luaNode.Attributes["key"].Value;
				var item=luaNode.Attributes["value"].Value;
				var regex=new Regex (@"^local\s?"+key,RegexOptions.Multiline);
			    if(!regex.IsMatch(luaText)){
					strBuilder.AppendLine(item);
			    }
			}
			var beginList= new List<string>();
			// Begin entries are always written, but end entries are kept only when their key
			// already appears as a word in the existing table.
			foreach (XmlNode luaNode in this.GetTocsLuaConfig("begin/toc"))
			{
				var key=luaNode.Attributes["key"].Value;
				var value=luaNode.Attributes["dir"].Value;
				beginList.Add(@"	{"""+key+@""","+value+@"};");
			}
			var endList= new List<string>();
			foreach (XmlNode luaNode in this.GetTocsLuaConfig("end/toc"))
			{
				var key=luaNode.Attributes["key"].Value;
				var value=luaNode.Attributes["dir"].Value;
				var regex=new Regex (@"\b"+key+@"\b",RegexOptions.Multiline);
			    if(regex.IsMatch(tocsText)){
					endList.Add(@"	{"""+key+@""","+value+@"};");
			    }
			}
			//创建Tocs.__TocFiles内容
			var middleList = new List<string>();
			foreach (TocDirectory toc in tocList)
			{
			    if (toc.IsEnable)
			    {
			        // Example: an enabled Boot toc "Axis" in folder "Axis" yields {"Axis", tocsDir
			        // .. "Axis/"}; OEM types use oemDir .. "Tocs/" .. "Axis/", and any other type
			        // keeps binDir.
			        var extraText = "binDir";
			        if(toc.TocType==TocType.Boot)
			        	extraText=@" tocsDir .. """+toc.FolderName+@"/""";
			        else if(toc.TocType==TocType.Default)
			        	extraText=@" defaultConfigDir .. """+toc.FolderName+@"/""";
			        else if(toc.TocType==TocType.OEMModify
			        	||toc.TocType==TocType.OEMNew)
			        	extraText=@" oemDir .. ""Tocs/"" .. """+toc.FolderName+@"/""";
			        var item = @"	{""" + toc.TocName + @""","+extraText+@"};";
			        middleList.Add(item);
			    }
			}
			StringBuilder strBuilder2 = new StringBuilder();
			strBuilder2.AppendLine(@"Tocs.__TocFiles = {");
			foreach (var val in beginList)
			{
				strBuilder2.AppendLine(val);
			}
			foreach (var val in middleList)
			{
				strBuilder2.AppendLine(val);
			}
			foreach (var val in endList)
			{
				strBuilder2.AppendLine(val);
			}
			strBuilder2.Append("}");

			var itemText=strBuilder2.ToString();
			
			Regex tocFilesRegex=new Regex(
				@"Tocs.__TocFiles\s?=[\s\t\n]+?{([\s\S]*?)\n}");
			// Only the first-line-anchored table block is replaced; if the text has no such block,
			// Replace changes nothing and the text stays as read.
			var luaTocsStr=tocFilesRegex.Replace(luaText,itemText);
			
			strBuilder.Append(luaTocsStr);
			
			return strBuilder.ToString();
		}
		
		//获取到当前文件的字符串
		private string GetTocsLuaFileText()
		{
			// Reading has side effects: a missing OEM Tocs.lua is copied from the default level,
			// otherwise from boot, and with neither present OpenOrCreate makes an empty file.
			if(!File.Exists(OEMLuaFile)){
				if(!Directory.Exists(OEMDir)){
					Directory.CreateDirectory(OEMDir);
				}
				if(File.Exists(DefaultConfigLuaFile)){
					File.Copy(DefaultConfigLuaFile,OEMLuaFile);
				}else if(File.Exists(BinLuaFile)){
					File.Copy(BinLuaFile,OEMLuaFile);
				}
			}
            FileStream fileStream = new FileStream(OEMLuaFile, System.IO.FileMode.OpenOrCreate);
            StreamReader streamReader = new StreamReader(fileStream, Encoding.Default);
            var luaFileFullText = streamReader.ReadToEnd();
            streamReader.Close();
            fileStream.Close();
            return luaFileFullText;
        }
		
		//更新Tocs.lua文件
		public void UpdateTocsLuaFile(List<TocDirectory> tocList)
		{
			// Writes the whole file in one atomic call using Encoding.Default bytes, the same
			// encoding used to read it. The cached lists are not cleared here; RefreshTocsLuaFile
			// does that.
			var newText=CreateTocsLuaFile(tocList);
			var fileName=OEMLuaFile;
			if(!Directory.Exists(OEMDir)){
				Directory.CreateDirectory(OEMDir);
			}
			MemoryStream mstream = new MemoryStream(Encoding.Default.GetBytes(newText));
		    AtomicFileService.AtomicWriteEx(fileName,mstream);
		}
		
		// 取得TocsLua模板文件
		private XmlNodeList GetTocsLuaConfig(string name)
		{
			XmlNodeList nodeList = null;
			try{
				//取得Tocs.lua模板文件中的结点
				var xDoc = new XmlDocument();
				// The template file is parsed as XML, and the XPath names are taken relative to
				// its root element.
				var tocConfigPath=System.IO.Path.Combine(AddinsDir,@"NcConfig\Toc.Project","Tocs.lua.template");
				xDoc.Load(tocConfigPath);
				nodeList = xDoc.DocumentElement.SelectNodes(name);
			}catch(Exception e){
				// Failure is logged and null is returned to the caller.
				TaskService.BuildMessageViewCategory.AppendLine("读取文件Tocs.lua模板失败，采用默认配置"+e.Message);				
			}
			
			return nodeList;
		}
		
		//刷新Tocs.lua文件
		public bool RefreshTocsLuaFile()
		{
			bool res = true;
			try
			{
				string luaPath = "";
				// Recomputed from disk without using the caches, so the written file reflects the
				// current folders. The caches are cleared only after a successful write, and on
				// failure they stay as they were; tocTree is not reset here.
				var tocsDict = GetTocsDictionary(out luaPath);
				var sortedNameList = GetSortedTocsNameList(luaPath);
				var tocsList = GetTocsSortedList(tocsDict, sortedNameList);
			    UpdateTocsLuaFile(tocsList);
			    tocsDictionary = null;
			    sortedTocsNameList = null;
			    sortedTocsList = null;
			    tocsLuaPath = null;
			}
			catch (Exception e)
			{
				res = false;
			    TaskService.BuildMessageViewCategory.AppendLine(e.Message + e.StackTrace);
			}

			return res;
		}
		
		public string AddinsDir{
			get{
				// The AddIns folder beside the data directory.
				return  System.IO.Path.Combine(SD.PropertyService.DataDirectory,"..","AddIns");
			}
		}
		
		//转换成OEM需要保存的地址
		/// <summary>
		/// 转换文件的路径，如果不是在oem中的路径一律转换成oem中的路径
		/// </summary>
		/// <param name="file"></param>
		/// <returns>如果是需要更改正常则把文件保存下来</returns>
		public bool TransferFile(OpenedFile file)
		{
			bool result=true;
			try {
				var fileName=(string)file.FileName;
				// GetSavePath may copy the whole toc folder into the OEM level as a side effect.
				var primaryFileName=this.GetSavePath(fileName);
				var primeryFile=file.CurrentView.PrimaryFile;
				// The file is renamed even when it is not the view's primary file; only the return
				// value differs.
				if(file!=primeryFile){
					result=false;
				}
				file.FileName=new FileName(primaryFileName);
			} catch (Exception exp) {
				result=false;
				TaskService.BuildMessageViewCategory.AppendLine(exp.Message+exp.StackTrace);
			}
			return result;
		}
		
		//获取toc文件夹的路径
		public static string OEMDir{
			get{
				// The OEM level keeps its tocs in a Tocs subfolder, while DefaultDir below is the
				// default config folder itself and BootDir is a Tocs folder beside the boot
				// folder.
				var dir=System.IO.Path.Combine(Phoenix.Instance.OEMConfigDir,TOCS_FOLDER_NAME);
				return dir;
			}
		}
		
		//获取Default研发文件夹的路径
		public static string DefaultDir{
			get{
				var defaultInfoDir=new DirectoryInfo(Phoenix.Instance.DefaultConfigDir);
				return defaultInfoDir.FullName;
			}
		}
		
		//获取Default管理员bin文件夹的路径
		public static string BootDir{
			get{
				var bootInfo=new DirectoryInfo(System.IO.Path.Combine(Phoenix.Instance.BootDir,"..",TocService.TOCS_FOLDER_NAME));
				return bootInfo.FullName;
			}
		}
		
		public static string OEMLuaFile{
			get{
				return System.IO.Path.Combine(Phoenix.Instance.OEMConfigDir,"Tocs.lua");
			}
		}
		
		public static string DefaultConfigLuaFile{
			get{
				return System.IO.Path.Combine(Phoenix.Instance.DefaultConfigDir,"Tocs.lua");
			}
		}
		
		public static string BinLuaFile{
			get{
				return System.IO.Path.Combine(Phoenix.Instance.BootDir,"Tocs.lua");
			}
		}
		//获取要保存文件的路径
		public string GetSavePath(string fullName)
		{
			string result=fullName;
			FileInfo fileInfo=new FileInfo(fullName);
			//只修改不在OEM下的文件
			if(fileInfo.DirectoryName.IndexOf(OEMDir,StringComparison.OrdinalIgnoreCase)<0){
        		var fileOemFullName=fileInfo.FullName;
        		var fileOemPath=this.GetFileOemPath(fileOemFullName);
        		// With no enclosing toc folder the path is returned unchanged.
        		var tocDir=this.GetTocDirectory(fileInfo.DirectoryName);
        		if(tocDir!=null){
		        	var dirOemPath=this.GetFileOemPath(tocDir.FullName);
		        	// The toc folder is not under OEMDir, so GetFileDefaultPath returns it
		        	// unchanged, making this the folder the file came from.
		        	var dirDefaultPath=this.GetFileDefaultPath(tocDir.FullName);
		        	
					// Copies the whole toc folder into the OEM level only the first time, without
					// overwriting existing files, and removes any stale .bak of the target file.
					if(!Directory.Exists(dirOemPath)&&Directory.Exists(dirDefaultPath)){
						//如果不在OEM中则copy一份上来
						this.CopyDirectory(dirDefaultPath,dirOemPath);
						if(File.Exists(fileOemPath+".bak")){
							File.Delete(fileOemPath+".bak");
						}
					}
        		
	        		result=fileOemPath;
        		}
			}
        	return result;
		}
		
		//获取Toc所在的文件夹
		 public DirectoryInfo GetTocDirectory(string path)
		 {
		 	// Starts at the path itself, or at its parent when it is not an existing folder, and
		 	// walks up until a folder holds any .toc file; it returns null after the drive root.
		 	// Example: "<BootDir>\Axis\sub\a.plc" stops at "<BootDir>\Axis" when that folder holds
		 	// Axis.toc.
		 	DirectoryInfo result=null;
		 	var thePath=path;
		 	if(!Directory.Exists(path)){
		 		thePath=System.IO.Path.GetDirectoryName(path);
		 	}
		 	string tocFolder="";
		 	do{
		 		var tocFiles=Directory.GetFiles(thePath,"*"+TocService.EXTENSION_TOC);
		 		if(tocFiles.Length>0){
		 			tocFolder=thePath;
		 			break;
		 		}else{
		 			var dir=Directory.GetParent(thePath);
                    if (dir == null)
                        break;
                    else
		 				thePath=dir.FullName;
		 		}
		 	}while(string.IsNullOrEmpty(tocFolder));
		 	if(!string.IsNullOrEmpty(tocFolder)){
		 		result=new DirectoryInfo(tocFolder);
		 	}
		 	return result;
		 }
		 			        
		 //把源文件夹拷贝到保存文件夹。
		private void CopyDirectory(string source, string target)
		{
			// Recursive; existing target files are never overwritten, and a missing source folder
			// does nothing.
			if (!Directory.Exists(source))
				return;

			if (!Directory.Exists(target))
			{
				Directory.CreateDirectory(target);
			}

			foreach (var dir in Directory.GetDirectories(source))
			{
				if (!Directory.Exists(dir))
					continue;
				var tDir = new DirectoryInfo(dir);
				var tPath = Path.Combine(target, tDir.Name);
				if (!Directory.Exists(tPath))
				{
					Directory.CreateDirectory(tPath);
				}

				CopyDirectory(dir, tPath);
			}

			foreach (var file in Directory.GetFiles(source))
			{
			    var fileInfo = new System.IO.FileInfo(file);
			    var tPath = Path.Combine(target, fileInfo.Name);
				if (!System.IO.File.Exists(tPath))
				{
					System.IO.File.Copy(file, tPath);
				}
			}
		}		
		#endregion
		
		public void CheckViewContent()
        {
        	// For each open file, only its immediate folder name is used: when that folder and
        	// file name exist both under BootDir and OEMDir, the file is retargeted to the OEM
        	// copy and the tab tooltip is updated.
        	var viewLen=SD.Workbench.ViewContentCollection.ToArray();
            for (int i = viewLen.Length-1; i>=0 ; i--)
            {
            	var viewItem=viewLen[i];
                var fileLen=viewItem.Files;            	
            	for (int j = 0; j< fileLen.Count; j++) {
            		var fileItem=fileLen[j];
					//在当前目录下只刷新文件名称
					DirectoryInfo fileDir=new DirectoryInfo(fileItem.FileName.GetParentDirectory().ToString());
	            	var bootPath=System.IO.Path.Combine(TocService.BootDir,fileDir.Name,fileItem.FileName.GetFileName());
					var oemPath=System.IO.Path.Combine(TocService.OEMDir,fileDir.Name,fileItem.FileName.GetFileName());
					if(File.Exists(bootPath)&&File.Exists(oemPath)){
						fileItem.FileName=new FileName(oemPath);
						var viewContent=viewItem as AbstractViewContent;
						if(viewContent!=null){
							viewContent.InfoTip=oemPath;
						}
					}
            	}

            }
        }
		
		public string GetFileOemPath(string filePath)
		{
			string result="";
			// Drops the BootDir or DefaultDir part and the separators around it, then rebases
			// under OEMDir: "<BootDir>\Axis\a.plc" becomes "<OEMDir>\Axis\a.plc". A path under
			// neither folder stays rooted, so Path.Combine returns it unchanged.
			if(FileInFolder(filePath,BootDir)){
				result=filePath.Replace(BootDir,"",StringComparison.OrdinalIgnoreCase).Trim(new char[]{'\\','/'});
			}else{
				//如果不在bootDir中则认为在DefaultDir中
				result=filePath.Replace(DefaultDir,"",StringComparison.OrdinalIgnoreCase).Trim(new char[]{'\\','/'});
			}
			return System.IO.Path.Combine(TocService.OEMDir,result);
		}
		
		public string GetFileDefaultPath(string filePath)
		{
			string result=filePath;
			// Maps only OEM paths back, preferring the default level and falling back to the boot
			// path even when that path does not exist either.
			if(FileInFolder(filePath,OEMDir)){
				var tempPath=filePath.Replace(OEMDir,"",StringComparison.OrdinalIgnoreCase).Trim(new char[]{'\\','/'});
				var boot=System.IO.Path.Combine(TocService.BootDir,tempPath);
				result=System.IO.Path.Combine(TocService.DefaultDir,tempPath);
				if(!File.Exists(result)&&!Directory.Exists(result)){
					result=boot;
				}
			}
			
			return result;
		}
		
		private bool FileInFolder(string fullName,string dirType)
		{
			// Matches the folder text anywhere in the path, not only as a prefix, and ignores
			// case.
			return fullName.IndexOf(dirType,StringComparison.OrdinalIgnoreCase)>=0;			
		}
		
		public static bool IsFileType(string fileName, string fileType)
		{
		    // Compares the extension including its dot and ignoring case, so "A.TOC" matches
		    // ".toc".
		    return string.Compare(Path.GetExtension(fileName), fileType, true) == 0;
		}
    }
}
