/*
 * Keeps the newest log rows of the configured flags for display, then applies the same add and
 * prune rules as AlarmLogCache. UpdateLog puts StateIn and Event items on top and, on StateOut,
 * removes matching entries or defers their removal. OnIdleTick, attached to the major timer by
 * Initialize, clears timed-out entries about once a second. InitLogCollection loads up to LogLimit
 * rows, newest first, stopping at the first history row. CacheEvtStateIds holds the start times of
 * states that ended too soon to drop, and UpdateLog and OnIdleTick share it and the collection
 * under lock (this).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;

namespace WaterJetControls
{
    /// <summary>
    /// 全部日志
    /// </summary>
    public class AllLogCache : LogCacheBase
    {
        #region  属性
        /// <summary>
        /// Seconds an Event entry stays listed before OnIdleTick removes it.
        /// </summary>
        private const int EventUpdateTimeInterval = 5;

        /// <summary>
        /// Minimum seconds a StateIn entry stays listed, counted from its start, when its StateOut
        /// comes sooner.
        /// </summary>
        private const int MinShowTimeInterval = 2;

        private int TickCount = 0;

        /// <summary>
        /// Row count passed to the limit clause of the initial query.
        /// </summary>
        public int LogLimit { get; set; } = 200;
        #endregion

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            // Removing first leaves one handler when Initialize is called repeatedly.
            Runtime.Instance.Application.MajorTimer.IdleTick -= this.OnIdleTick;
            Runtime.Instance.Application.MajorTimer.IdleTick += this.OnIdleTick;
        }

        public override void UnInitialize()
        {
            Runtime.Instance.Application.MajorTimer.IdleTick -= this.OnIdleTick;
        }
        #endregion

        #region  日志集合
        public override void InitLogCollection()
        {
            #region 根据日志类型算出匹配的条件
            // Builds an or-chain over DisplayTypesList. Single quotes are doubled so each type
            // stays one SQL string literal; for example, types A and O'B give Flag = 'A' or Flag =
            // 'O''B'.
            string typeCondition = string.Empty;
            foreach (string type in this.DisplayTypesList)
            {
                string escapedType = (type ?? string.Empty).Replace("'", "''");
                if (string.IsNullOrWhiteSpace(typeCondition))
                {
                    typeCondition += "Flag = '" + escapedType + "'";
                }
                else
                {
                    typeCondition += " or Flag = '" + escapedType + "'";
                }
            }
            #endregion

            string condition = string.Empty;
            if (string.IsNullOrWhiteSpace(typeCondition) == false)
            {
                condition += "(" + typeCondition + ")";
            }

           // With no types set there is no where clause, and the newest LogLimit rows of any flag
           // are loaded.
           string sql;
            if (string.IsNullOrWhiteSpace(condition) == false)
            {
                sql = string.Format("select * from Log where {0} order by ID desc limit {1}", condition, this.LogLimit);
            }
            else
            {
                sql = string.Format("select * from Log order by ID desc limit {0}", this.LogLimit);
            }

            var source = Log.Query(sql);
            // A null result leaves the collection as it was; an empty one clears it.
            if (source != null)
            {
                if (this.LogCollection != null)
                {
                    this.LogCollection.Clear();
                }

                // Rows come newest first and are appended, so index 0 holds the newest. The first
                // history row and every row after it are left out.
                foreach (var logItem in source)
                {
                    if (logItem.IsHistory)
                    {
                        break;
                    }

                    this.LogCollection.Add(new LogElement(logItem));
                }
            }
        }
        #endregion

        #region 审核 新增 删除
        private Dictionary<string, DateTime> CacheEvtStateIds = new Dictionary<string, DateTime>();
        /// <summary>
        /// Works under lock (this). StateIn and Event items that pass Verify go to index 0 with the
        /// StateId prefix, and a StateIn first displaces the first older entry of its StateId. A
        /// StateOut removes its matching entries, or records their start for OnIdleTick when they
        /// began less than MinShowTimeInterval seconds earlier.
        /// </summary>
        public override void UpdateLog(LogItem item)
        {
            lock (this)
            {
                if (item.Type == LogType.StateIn || item.Type == LogType.Event)
                {
                    if (this.Verify(item) == false)
                    {
                        return;
                    }

                    if (item.Type == LogType.StateIn)
                    {
                        foreach (var logItem in this.LogCollection)
                        {
                            if (logItem.StateId == item.StateId)
                            {
                                this.LogCollection.Remove(logItem);
                                // Breaking right after Remove keeps the foreach from continuing
                                // over the changed collection.
                                break;
                            }
                        }

                        // Drops any deferred removal, so the fresh StateIn is not pruned using the
                        // old start time.
                        if (this.CacheEvtStateIds.ContainsKey(item.StateId))
                        {
                            this.CacheEvtStateIds.Remove(item.StateId);
                        }
                    }

                    this.LogCollection.Insert(0, this.UpdateLogText(new LogElement(item)));
                    return;
                }

                if (item.Type == LogType.StateOut)
                {
                    // Matches are collected first and removed after the loop, so the collection is
                    // not changed while it is enumerated.
                    List<LogElement> delEles = new List<LogElement>();
                    foreach (var logItem in this.LogCollection)
                    {
                        if (logItem.StateId != item.StateId)
                        {
                            continue;
                        }

                        // 更新相应时间内的了
                        if ((Convert.ToDateTime(item.CreateTime) - Convert.ToDateTime(logItem.CreateTime)).Seconds < MinShowTimeInterval)
                        {
                            // With MinShowTimeInterval at 2, a StateOut 1 s after its StateIn
                            // keeps the entry and stores the StateIn's time. One 3 s after removes
                            // the entry at once.
                            if (!this.CacheEvtStateIds.ContainsKey(logItem.StateId))
                            {
                                this.CacheEvtStateIds.Add(logItem.StateId, Convert.ToDateTime(logItem.CreateTime));
                            }
                        }
                        else
                        {
                            delEles.Add(logItem);
                        }
                    }

                    delEles.ForEach((o) =>
                    {
                        this.LogCollection.Remove(o);
                    });
                }
            }
        }
        #endregion

        #region 时间
        private void OnIdleTick(object sender, EventArgs e)
        {
            this.TickCount++;
            // Gates the prune to once per 1000 units of accumulated IdleInterval; at 250 per tick,
            // every fourth tick runs it.
            if (this.TickCount * Runtime.Instance.Application.MajorTimer.IdleInterval < 1000)
            {
                return;
            }
            this.TickCount = 0; 

            lock (this)
            {
                DateTime now = DateTime.Now;
                List<LogElement> delEles = new List<LogElement>();
                foreach (var logItem in this.LogCollection)
                {
                    // Open states, whose StateId is not in the cache, stay. IsNullOrWhiteSpace
                    // runs first, so ContainsKey never sees null.
                    if (!string.IsNullOrWhiteSpace(logItem.StateId) && !this.CacheEvtStateIds.ContainsKey(logItem.StateId))
                    {
                        continue;
                    }

                    DateTime time = logItem.StateId != null && this.CacheEvtStateIds.ContainsKey(logItem.StateId) ? 
                                this.CacheEvtStateIds[logItem.StateId] : DateTime.Parse(logItem.CreateTime);
                    int timeSpan = (now - time).Seconds;
                    // Event rows loaded by InitLogCollection are timed from their CreateTime as
                    // well, so any older than five seconds go on the first pass.
                    if ((logItem.Type == LogType.Event && timeSpan > EventUpdateTimeInterval) || (logItem.Type == LogType.StateIn && timeSpan > MinShowTimeInterval))
                    {
                        delEles.Add(logItem);
                    }
                }

                foreach (var delEle in delEles)
                {
                    // Null is checked first because Dictionary.ContainsKey throws on a null key.
                    if (delEle.StateId != null && this.CacheEvtStateIds.ContainsKey(delEle.StateId))
                    {
                        this.CacheEvtStateIds.Remove(delEle.StateId);
                    }
                    this.LogCollection.Remove(delEle);
                }
            }
        }
        #endregion

        #region 更新消息文本
        /// <summary>
        /// Prefixes the text with the part of StateId before the first underscore, so "Valve_2"
        /// with "Open" becomes "Valve: Open". A blank StateId leaves the text unchanged.
        /// </summary>
        private LogElement UpdateLogText(LogElement ele)
        {
            if (!string.IsNullOrWhiteSpace(ele.StateId))
            {
                ele.Text = ele.StateId.Split('_')[0] + ": " + ele.Text;
            }
            return ele;
        }
        #endregion
    }
}
