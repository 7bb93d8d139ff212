/*
 * Adds a menu command that backs up user data to a package file the user picks. IsEnabled allows
 * the command only while no channel is busy. Run first asks for a target path through a save
 * dialog, and passes that path to DataManager.Backup only when the dialog is confirmed.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.Core;
using NcTune.Delegate;
using Bravevia.Phoenix.Framework;

namespace NcTune {
    internal class DataBackupMenuItem : AbstractCheckableMenuCommand {

        private string backupPath = "";
        /// <summary>
        /// Captured once, when the command object is created; IsEnabled reads this reference rather
        /// than asking ChannelManager again.
        /// </summary>
        private Channels channels = ChannelManager.Channels;

        /// <summary>
        /// 菜单是高亮显示
        /// </summary>
        public override bool IsChecked  => false;

        /// <summary>
        /// 重写使能
        /// </summary>
        public override bool IsEnabled {
            get {
                if (channels == null)
                    return false;

                // With zero channels the loop does not run and the command stays enabled; one
                // channel in any state other than Idle or Fault disables it.
                for (int i = 0; i < channels.Count; i++)
                {
                    if (channels[i].State != ChannelState.Idle && channels[i].State != ChannelState.Fault)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// 执行数据备份
        /// </summary>
        public override void Run()
        {
            if (SelectPath())
            {
                DataManager.Backup(backupPath);
            }
        }

        /// <summary>
        /// 选择路径
        /// </summary>
        /// <returns></returns>
        bool SelectPath()
        {
            //定义路径选择窗体对象
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Default name is NcStudio- followed by the current local time formatted
            // year-month-day-hour-minute-second, with the .userpkg extension.
            saveFileDialog.FileName = string.Format("NcStudio-{0}.userpkg",DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));     //默认文件名称
            saveFileDialog.Filter = "用户文件(.userpkg)|*.userpkg";
            saveFileDialog.RestoreDirectory = true;
            //通过选择的状态返回备份路径
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Kept in the field so that Run can pass it to DataManager.Backup once SelectPath
                // has returned true.
                this.backupPath = saveFileDialog.FileName;
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
