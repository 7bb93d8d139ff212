/*
 * Rewrites a motion command's per-axis displacements by copying, negating or moving one axis's
 * value onto others, and reports combined velocities read from the motion core. Initialize fills
 * two maps of AxesRedist entries from Lua tables, and it must run before Adjust or the
 * Switch/SwitchS setters, because those read the maps. Adjust first records which axes the
 * incoming command moves, then applies DistributeMap, then SynchronizationMap, so the second pass
 * sees values the first pass wrote. The constructor publishes the newest object through the static
 * Instance field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.Framework;
using LuaNet;
using Bravevia.Phoenix.MotionControl.Core;

namespace PostProcess
{
    #region 定义维度分配结构

    /// <summary>
    /// 坐标变换结构
    /// </summary>
    public class AxesRedist
    {
        /// <summary>
        /// Mode used by Distribute.Adjust: 0 skips the entry, 1 copies the source value, 2 copies
        /// it negated, and 3 copies it and then zeroes the source.
        /// </summary>
        public int Switch { get; set; }
        public int SrcIndex { get; private set; }
        public List<int> DestAxes { get; private set; }

        public AxesRedist(int srcindex)
        {
            SrcIndex = srcindex;
            Switch = 0;
            DestAxes = new List<int>();
        }
    }

    #endregion

    /// <summary>
    /// 实现维度分配后置、虚拟主轴
    /// </summary>
    public class Distribute : ICmdAdjust
    {
        public static Distribute Instance;

        private List<int> drivenList;

        public Distribute()
        {
            Instance = this;
        }

        public List<AxesRedist> DistributeMap { get; set; }
        public  List<AxesRedist> SynchronizationMap { get; set; }
        /// <summary>
        /// Write-only; sets the same mode on every DistributeMap entry at once.
        /// </summary>
        public int Switch
        {
            set
            {
                foreach (var axes in DistributeMap)
                {
                    axes.Switch = value;
                }
            }
        }

        /// <summary>
        /// Write-only; sets the same mode on every SynchronizationMap entry at once.
        /// </summary>
        public int SwitchS
        {
            set
            {
                foreach (var axes in SynchronizationMap)
                {
                    axes.Switch = value;
                }
            }
        }
        #region 辅助函数
        /// <summary>
        /// 计算各个维度的合速度
        /// </summary>
        public double V
        {
            // Each pair of axes (0,3), (1,4), (2,5) adds only the value with the larger magnitude,
            // so for a pair (3, -4) only -4 counts and adds 16; axes from 6 upward add their own
            // squares, except axes whose Type casts to 2, which add zero.
            get
            {
                double v = 0;
                for (int i = 0; i < 3; i++)
                {
                    double v1 = MotionControlCore.MCC.GetVelocity(i);
                    double v2 = MotionControlCore.MCC.GetVelocity(i + 3);
                    double v3 = Math.Abs(v1) > Math.Abs(v2) ? v1 : v2;
                    v += v3*v3;
                }
                for (int i = 6; i < MotionControlCore.MCC.NumofAxes; i++)
                {
                    double v1 = MotionControlCore.MCC.GetVelocity(i);

                    if ((int)Phoenix.G.Axes[i].Type == 2)
                    {
                        v1 = 0;
                    }
                    v += v1*v1;
                }
                return Math.Sqrt(v);
            }
        }

        public double V1
        {
            // Square root of the sum of squares of axes 0, 1, 2 and every axis from 6 upward.
            get
            {
                double v = 0;
                double v1 = MotionControlCore.MCC.GetVelocity(0);
                double v2 = MotionControlCore.MCC.GetVelocity(1);
                double v3 = MotionControlCore.MCC.GetVelocity(2);
                v = v1*v1 + v2*v2 + v3*v3;
                for (int i = 6; i < MotionControlCore.MCC.NumofAxes; i++)
                {
                    double v4 = MotionControlCore.MCC.GetVelocity(i);
                    v += v4*v4;
                }
                return Math.Sqrt(v);
            }
        }

        public double V2
        {
            // Same as V1, but it uses axes 3, 1 and 5 in place of 0, 1 and 2.
            get
            {
                double v = 0;
                double v1 = MotionControlCore.MCC.GetVelocity(3);
                double v2 = MotionControlCore.MCC.GetVelocity(1);
                double v3 = MotionControlCore.MCC.GetVelocity(5);
                v = v1*v1 + v2*v2 + v3*v3;
                for (int i = 6; i < MotionControlCore.MCC.NumofAxes; i++)
                {
                    double v4 = MotionControlCore.MCC.GetVelocity(i);
                    v += v4*v4;
                }
                return Math.Sqrt(v);
            }
        }

        #endregion


        /// <summary>
        /// 加载分配及同步lua信息
        /// </summary>
        public void Initialize(NLua lua,string path,string path2)
        {
            DistributeMap = new List<AxesRedist>();
            drivenList = new List<int>();

            // Lua numbers come back as double, so keys and values are unboxed to double before
            // they are cast to int.
            var temp1 = lua.GetTableItemsByPath(path);
            foreach (var ax in temp1)
            {
                var axes = new AxesRedist((int)(double)ax.Key);
                var temp2 = lua.GetTableItems(ax.Value);
                foreach (var obj in temp2.Values)
                {
                    int value = (int)(double)obj;
                    axes.DestAxes.Add(value); //分配
                    if (!drivenList.Contains(value))  //为了分配后面同步
                    {
                        drivenList.Add(value);
                    }
                    // Only entries that list at least one destination are turned on; an entry
                    // whose table is empty keeps Switch 0.
                    axes.Switch = 1;
                }
                DistributeMap.Add(axes);
            }

            // Synchronization entries are never turned on here and stay at Switch 0 until SwitchS
            // or an entry's Switch sets them.
            SynchronizationMap = new List<AxesRedist>();
            drivenList = new List<int>(); 
            var temp3 = lua.GetTableItemsByPath(path2);
            foreach (var ax in temp3)
            {
                var axes = new AxesRedist((int)(double)ax.Key);
                var temp4 = lua.GetTableItems(ax.Value);
                foreach (var obj in temp4.Values)
                {
                    int value = (int) (double) obj;
                    axes.DestAxes.Add(value); //分配
                    if (!drivenList.Contains(value)) //为了分配后面同步
                    {
                        drivenList.Add(value);
                    }
                }
                SynchronizationMap.Add(axes);
            }

        }

        /// <summary>
        /// 执行维度分配及主轴配置
        /// </summary>
        public unsafe void Adjust(NCCMD_MCC* cmd, int numOfAxis)
        {

            // This snapshot of the axes that had motion before any rewriting tells the
            // synchronization pass which source axes the command itself moved.
            Dictionary<int, double> tempDisplacement = new Dictionary<int, double>();
            for (int i = 0; i < numOfAxis; i++)
            {
                if (Math.Abs(cmd->Displacement[i]) > 0.000000001)
                {
                    tempDisplacement.Add(i, cmd->Displacement[i]);
                }
            }
            //进行维度分配
            //switch:0关闭,1赋值,2，反赋值,3 一机两舍
            foreach (var ax in DistributeMap)
            {
                if (ax.Switch == 0)
                    continue;
                int srcIndex = ax.SrcIndex;
                foreach (var destAx in ax.DestAxes)
                {
                    // Destinations outside 0..numOfAxis-1 are skipped; the source index gets no
                    // such range check.
                    if (destAx >= 0 && destAx < numOfAxis)
                    {
                        // A source with no motion leaves its destinations untouched instead of
                        // clearing them.
                        if (Math.Abs(cmd->Displacement[srcIndex]) >= 0.000000001)
                        {
                            if (ax.Switch == 1)
                            {
                                cmd->Displacement[destAx] = cmd->Displacement[srcIndex];
                            }
                            else if (ax.Switch == 2)
                            {
                                cmd->Displacement[destAx] = -1 * cmd->Displacement[srcIndex];
                            }
                            else if (ax.Switch == 3)
                            {
                                cmd->Displacement[destAx] = cmd->Displacement[srcIndex];
                            }
                        }
                    }
                }
                // Mode 3 zeroes the source even when it had no motion; for example, with source 0
                // at 5.0 and destinations [6], axis 6 becomes 5.0 and axis 0 becomes 0.
                if (ax.Switch == 3)
                {
                    cmd->Displacement[srcIndex] = 0;
                }
            }

            //进行主轴同步
            foreach (var ax in SynchronizationMap)
            {
                if (ax.Switch == 0)
                    continue;
                int srcIndex = ax.SrcIndex;
                
                // The source axis moved in the original command, so its current value, which
                // distribution may have changed, is pushed to the destinations with the same mode
                // rules as above.
                if(tempDisplacement.ContainsKey(srcIndex))
                {
                    foreach (int destAx in ax.DestAxes)
                    {
                        if (destAx >= 0 && destAx < numOfAxis)
                        {
                            // If distribution zeroed this source in mode 3, nothing is copied, but
                            // the mode 3 step below still runs.
                            if (Math.Abs(cmd->Displacement[srcIndex]) >= 0.000000001)
                            {
                                if (ax.Switch == 1)
                                {
                                    cmd->Displacement[destAx] = cmd->Displacement[srcIndex];
                                }
                                else if (ax.Switch == 2)
                                {
                                    cmd->Displacement[destAx] = -1 * cmd->Displacement[srcIndex];
                                }
                                else if (ax.Switch == 3)
                                {
                                    cmd->Displacement[destAx] = cmd->Displacement[srcIndex];
                                }
                            }
                        }
                    }
                    if (ax.Switch == 3)
                    {
                        cmd->Displacement[srcIndex] = 0;
                    }
                }
                else   //同步主轴非委令主轴
                {
                    // The source did not move, so every destination axis that the command did move
                    // is overwritten with the source's current value, with no negation for mode 2;
                    // for example, source 2 at 0 and destination 7 commanded 3.0 leaves axis 7 at
                    // 0.
                    foreach (var dis in tempDisplacement.Keys)
                    {
                        if (!ax.DestAxes.Contains(dis))
                            continue;
                        cmd->Displacement[dis] = cmd->Displacement[srcIndex];
                    }

                }
            }

        }



    }
}
