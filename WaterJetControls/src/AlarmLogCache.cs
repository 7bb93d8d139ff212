/*
 * Keeps a live list of alarm states for display. InitLogCollection rebuilds the list from the
 * newest stored StateIn and StateOut rows, and UpdateLog then applies each new log item.
 * OnIdleTick, attached to the application's major timer by Initialize, prunes entries about once a
 * second. When a state ends less than MinShowTimeInterval seconds after it began, its entry is not
 * dropped at once: its StateId and start time go into CacheEvtStateIds, and the timer removes it
 * later. UpdateLog and OnIdleTick share the collection and that dictionary under lock (this).
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;

namespace WaterJetControls
{
    public class AlarmLogCache : LogCacheBase
    {
        #region 更新时间间隔
        /// <summary>
        /// Counts idle ticks since the last prune and is reset once they add up to a second.
        /// </summary>
        private int TickCount = 0;

        /// <summary>
        /// 事件更新时间间隔
        /// </summary>
        public int EventUpdateTimeInterval { get; set; } = 5;

        /// <summary>
        /// 最小显示时间
        /// </summary>
        public int MinShowTimeInterval { get; set; } = 2;
        #endregion

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            // Removing before adding leaves a single subscription when Initialize runs more than
            // once, so the prune does not run twice per tick.
            Runtime.Instance.Application.MajorTimer.IdleTick -= this.OnIdleTick;
            Runtime.Instance.Application.MajorTimer.IdleTick += this.OnIdleTick;
        }

        public override void UnInitialize()
        {
            // Unsubscribing stops the pruning, and the collection keeps whatever entries it holds
            // at that moment.
            Runtime.Instance.Application.MajorTimer.IdleTick -= this.OnIdleTick;
        }
        #endregion

        #region 日志集合
        public override void InitLogCollection()
        {
            // Takes the 200 newest StateIn and StateOut rows, newest first; a null or empty result
            // returns with the collection untouched.
            var source = Log.Query("select * from Log where Type in('StateIn', 'StateOut') order by ID desc limit 200");
            if (source == null || source.Count <= 0)
            {
                return;
            }

            // 去掉历史日志
            var index = source.FindIndex((o) => { return o.IsHistory; });
            // Rows run newest first, so everything from the first history row onward is older than
            // it. Only the rows newer than the latest history mark remain.
            if (index != -1)
            {
                source.RemoveRange(index, source.Count - index);
            }
            // 正序插入
            source.Reverse();

            if (this.LogCollection != null)
            {
                this.LogCollection.Clear();
            }

            // Replays the rows oldest first. Each StateIn goes to the top, and each StateOut
            // removes the earlier entries with its StateId, so the list ends with the still-open
            // states, newest at index 0. Example: rows 3 StateIn B, 4 StateOut B, 5 StateIn A add
            // B, remove B and add A, leaving [A].
            source.ForEach((item) =>
            {
                if (item.Type == LogType.StateIn)
                {
                    if (this.Verify(item) == false)
                    {
                        return;
                    }

                    this.LogCollection.Insert(0, this.UpdateLogText(new LogElement(item)));
                    return;
                }

                if (item.Type == LogType.StateOut)
                {
                    // Matches are gathered first and removed after the loop, so LogCollection is
                    // not changed while the foreach walks it.
                    List<LogElement> delEles = new List<LogElement>();
                    foreach (var logItem in this.LogCollection)
                    {
                        if (logItem.StateId == item.StateId)
                        {
                            delEles.Add(logItem);
                        }
                    }

                    foreach (var delEle in delEles)
                    {
                        this.LogCollection.Remove(delEle);
                    }
                }
            });
        }
        #endregion

        #region  审核 新增 删除
        /// <summary>
        /// Maps a StateId to the start time of an entry whose StateOut came within
        /// MinShowTimeInterval seconds. OnIdleTick measures that entry's remaining display time
        /// from this value.
        /// </summary>
        private Dictionary<string, DateTime> CacheEvtStateIds = new Dictionary<string, DateTime>();
        /// <summary>
        /// Applies one incoming log item under lock (this), the lock OnIdleTick also takes, so the
        /// two do not change the collection or CacheEvtStateIds at once.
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

                    // A new StateIn replaces the first entry with the same StateId and cancels its
                    // pending removal, so a state that ends and quickly starts again shows once
                    // and stays listed.
                    if (item.Type == LogType.StateIn)
                    {
                        foreach (var logItem in this.LogCollection)
                        {
                            if (logItem.StateId == item.StateId)
                            {
                                this.LogCollection.Remove(logItem);
                                // Breaking right after Remove ends the foreach before it steps
                                // over the changed collection.
                                break;
                            }
                        }

                        if (this.CacheEvtStateIds.ContainsKey(item.StateId))
                        {
                            this.CacheEvtStateIds.Remove(item.StateId);
                        }
                    }

                    // Event and StateIn items both go to the top, with the StateId prefix added by
                    // UpdateLogText.
                    this.LogCollection.Insert(0, this.UpdateLogText(new LogElement(item)));
                    return;
                }

                // A StateOut never adds an entry; it either removes the matching ones now or marks
                // them for OnIdleTick.
                if (item.Type == LogType.StateOut)
                {
                    List<LogElement> delEles = new List<LogElement>();
                    foreach (var logItem in this.LogCollection)
                    {
                        if (logItem.StateId != item.StateId)
                        {
                            continue;
                        }

                        // 更新相应时间内的了
                        if ((Convert.ToDateTime(item.CreateTime) -
                             Convert.ToDateTime(logItem.CreateTime)).Seconds < MinShowTimeInterval)
                        {
                            // Example with the default of 2: a StateOut 1 s after its StateIn
                            // stores the StateIn's time here and keeps the entry, while one 3 s
                            // after it puts the entry in delEles for removal now. Only the first
                            // StateOut of a StateId stores a time.
                            if (!this.CacheEvtStateIds.ContainsKey(logItem.StateId))
                            {
                                this.CacheEvtStateIds.Add(logItem.StateId,
                                    Convert.ToDateTime(logItem.CreateTime));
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

        /// <summary>
        /// 刷新时间
        /// </summary>
        private void OnIdleTick(object sender, EventArgs e)
        {
            this.TickCount++;
            // Lets the prune run only once the ticks add up to at least 1000 in IdleInterval's
            // units; with an IdleInterval of 100, every tenth tick passes.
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
                    // Entries with a StateId stay while their state is open; only entries with a
                    // blank StateId and those cached by UpdateLog are checked. IsNullOrWhiteSpace
                    // runs first, so ContainsKey never receives a null key here.
                    if (!string.IsNullOrWhiteSpace(logItem.StateId) &&
                        !this.CacheEvtStateIds.ContainsKey(logItem.StateId))
                    {
                        continue;
                    }

                    // Cached entries are timed from the start time stored at StateOut, all others
                    // from their own CreateTime.
                    DateTime time = logItem.StateId != null && this.CacheEvtStateIds.ContainsKey(logItem.StateId)
                        ? this.CacheEvtStateIds[logItem.StateId]
                        : DateTime.Parse(logItem.CreateTime);
                    int timeSpan = (now - time).Seconds;
                    // With the defaults, an Event goes once it is more than 5 s old and a StateIn
                    // once it is more than 2 s old.
                    if ((logItem.Type == LogType.Event && timeSpan > this.EventUpdateTimeInterval) ||
                        (logItem.Type == LogType.StateIn && timeSpan > this.MinShowTimeInterval))
                    {
                        delEles.Add(logItem);
                    }
                }

                foreach (var delEle in delEles)
                {
                    // The null check comes first because Dictionary.ContainsKey throws on a null
                    // key. Clearing the cached time lets the StateId be cached again later.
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
        /// Prefixes the text with the StateId up to its first underscore: StateId "Pump_3" with
        /// text "Low" becomes "Pump: Low". Items with a blank StateId keep their text.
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
