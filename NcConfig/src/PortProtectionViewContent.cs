/*
 * Hosts the port protection editor as a workbench tab and opens it from a menu command. The tab
 * builds its PortProtectionEx control lazily and shares the singleton PortProtectionViewModelEx,
 * reporting its IsModified flag as the dirty state and turning each IsModifiedChanged event into a
 * dirty-state change. Every construction loads the view model afresh, and Save clears the flag
 * only when the view model's Save succeeds. The menu command focuses an open tab if there is one
 * and otherwise creates a new tab.
 */
using System.Linq;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Refactoring;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcConfig
{
	/// <summary>
	/// Description of PortProtectionViewContent.
	/// </summary>
	public class PortProtectionViewContent : AbstractViewContentWithoutFile
	{
        /// <summary>
        /// 视图界面
        /// </summary>
        private PortProtectionEx view;

        /// <summary>
        /// 视图模型
        /// </summary>
        private readonly PortProtectionViewModelEx viewModel;

        /// <summary>
        /// 视图界面
        /// </summary>
        public override object Control
        {
            get
            {
                // Created on first access and reused on later calls.
                return view ?? (view = new PortProtectionEx());
            }
        }

        /// <summary>
        /// 默认构造
        /// </summary>
        public PortProtectionViewContent()
        {
            SetLocalizedTitle("${res:NcConfig.Topology.PortProtection}");

            // 取得指定的视图模型
            viewModel = PortProtectionViewModelEx.Instance;
            // The lambda drops sender and args and only prompts the workbench to re-read IsDirty.
            viewModel.IsModifiedChanged += (a, c) => { RaiseIsDirtyChanged(); };

            // Loading runs on every construction, and OnProtectionChanged is then called with null
            // sender and arguments.
            PortProtectionViewModelEx.Instance.Load();
            PortProtectionViewModelEx.Instance.OnProtectionChanged(null, null);
        }

        /// <summary>
        /// 加载
        /// </summary>
        public override void Load()
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        public override void Save()
        {
            // A false result leaves IsModified set, so the tab stays dirty.
            if (viewModel.Save())
            {
                viewModel.IsModified = false;
            }
        }

        /// <summary>
        /// 是否需要被保存
        /// </summary>
        /// <value>如果被修改需要被<c>true</c>，否则<c>false</c>.</value>
        public override bool IsDirty
        {
            get
            {
                return viewModel.IsModified;
            }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        /// <value>被只读需要被<c>true</c>，否则<c>false</c>.</value>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 是否能用于设计器上
        /// </summary>
        /// <value>能用于设计器需要被<c>true</c>，否则<c>false</c>.</value>
        public override bool IsViewOnly
        {
            get
            {
                return false;
            }
        }
	}

    /// <summary>
    /// 打开端口保护菜单
    /// </summary>
    public class PortProtectionMemuItem : AbstractMenuCommand
    {
        /// <summary>
        /// 执行
        /// </summary>
        public override void Run()
        {
            // ToArray takes a snapshot; the first open port protection tab is focused and the
            // method returns, so only one such tab is shown.
            foreach (var content in SD.Workbench.ViewContentCollection.ToArray())
            {
                PortProtectionViewContent portProtectionEx = content as PortProtectionViewContent;

                if (portProtectionEx != null)
                {
                    portProtectionEx.WorkbenchWindow.SelectWindow();

                    return;
                }
            }

            SD.Workbench.ShowView(new PortProtectionViewContent());
        }
    }

}
