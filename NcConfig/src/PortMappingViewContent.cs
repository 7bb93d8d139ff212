/*
 * Hosts the port mapping editor as a workbench tab and opens it from a menu command. The tab
 * builds its PortMapping control lazily and shares the singleton PortMappingViewModel, whose
 * IsModified flag is the tab's dirty state. The view model's MappingChanged and IsModifiedChanged
 * events are forwarded as dirty-state changes. Save clears the flag only when the view model
 * reports success, and Dispose unhooks the events and reloads the model when edits were left
 * unsaved. The menu command brings an existing tab to the front or opens a new one, then refreshes
 * mapping data if a device configuration tab is open.
 */
using System;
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
	/// Description of PortMappingViewContent.
	/// </summary>
	public class PortMappingViewContent : AbstractViewContentWithoutFile
	{
        /// <summary>
        /// 视图界面
        /// </summary>
        private PortMapping view;

        /// <summary>
        /// 视图模型
        /// </summary>
        private readonly PortMappingViewModel viewModel;

        /// <summary>
        /// 视图界面
        /// </summary>
        public override object Control
        {
            get
            {
                // The control is created on first access and the same instance is returned on
                // later calls.
                return view ?? (view = new PortMapping());
            }
        }

        /// <summary>
        /// 默认构造
        /// </summary>
        public PortMappingViewContent()
            : this(true)
        {
        }

        /// <summary>
        /// 带参构造
        /// </summary>
        public PortMappingViewContent(bool reload)
        {
            SetLocalizedTitle("${res:NcConfig.Topology.PortMapping}");

            // 取得指定的视图模型
            viewModel = PortMappingViewModel.Instance;

            // 侦听视图模型的数据改变
            viewModel.MappingChanged += RaiseIsDirtyChanged;
            // The view model is a shared instance, so these handlers stay attached until Dispose
            // removes them; each one only prompts the workbench to re-read IsDirty.
            viewModel.IsModifiedChanged += RaiseIsDirtyChanged;

            // 重新取得显示数据
            if (reload)
            {
                // The menu command passes false, so the tab then shows whatever the shared view
                // model already holds instead of reloading it.
                viewModel.LoadData();
            }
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
            // A failed save leaves IsModified set, so the tab stays dirty.
            if (viewModel.Save())
            {
                // 保存后数据未被修改
                viewModel.IsModified = false;

                // 标识数据未被修改
                RaiseIsDirtyChanged();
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

        /// <summary>
        /// 集合信息被改变，抛出脏状态改变事件
        /// </summary>
        void RaiseIsDirtyChanged(object sender, EventArgs args)
        {
            // Adapts the event signature to the parameterless base method; sender and args are
            // ignored.
            RaiseIsDirtyChanged();
        }

        /// <summary>
        /// 释放
        /// </summary>
        public override void Dispose()
        {
            // 释放父类
            base.Dispose();

            // 解除事件关联
            viewModel.MappingChanged -= RaiseIsDirtyChanged;
            // Unhooking before the reload below keeps any events it raises from reaching this
            // disposed tab; if edits were unsaved, LoadData replaces them in the shared model and
            // RaiseMappingChanged is then called with null sender and arguments.
            viewModel.IsModifiedChanged -= RaiseIsDirtyChanged;

            // 是否拥有未保存的修改
            if (IsDirty)
            {
                // 恢复未修改状态
                viewModel.LoadData();

                // 拉取映射
                viewModel.RaiseMappingChanged(null, null);
            }
        }
	}

    /// <summary>
    /// 打开端口映射菜单
    /// </summary>
    public class PortMappingMemuItem : AbstractMenuCommand
    {
        /// <summary>
        /// 执行
        /// </summary>
        public override void Run()
        {
            // ToArray takes a snapshot so the loop does not walk the live collection; an open port
            // mapping tab is focused and the method stops, so only one such tab exists.
            foreach (var content in SD.Workbench.ViewContentCollection.ToArray())
            {
                PortMappingViewContent portContent = content as PortMappingViewContent;

                if (portContent != null)
                {
                    portContent.WorkbenchWindow.SelectWindow();

                    return;
                }
            }

            // Reaching here means no port mapping tab was open.
            SD.Workbench.ShowView(new PortMappingViewContent(false));

            foreach (var content in SD.Workbench.ViewContentCollection.ToArray())
            {
                if (content is DeviceConfigViewContent)
                {
                    // LoadMappingInfos is static and is called once, without using the found
                    // instance, so the loop stops at the first device configuration tab.
                    DeviceConfigViewModel.LoadMappingInfos();

                    break;
                }
            }
        }
    }
}
