/*
 * Loads the newest log rows that match DisplayTypesList and come from none of ExcludeSourcesList.
 * UpdateLog then inserts verified items at the top and keeps the list at most LogLimit long. No
 * timer pruning is attached here.
 */
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;

namespace WaterJetControls
{
    public class SystemLogCache : LogCacheBase
    {
        #region  属性
        public int LogLimit
        {
            get;
            set;
        } = 200;
        #endregion

        #region 日志集合
        public override void InitLogCollection()
        {
            #region 根据日志类型算出匹配的条件
            // Flags are joined with or and excluded sources with and, with single quotes doubled
            // in each. For example, type Info with excluded sources Net and Io gives (Flag =
            // 'Info') and (Source <> 'Net' and Source <> 'Io').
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
                    typeCondition += "or Flag = '" + escapedType + "'";
                }
            }
            #endregion

            #region 根据日志来源算出匹配的条件
            string sourceCondition = string.Empty;
            foreach (string excludeSource in this.ExcludeSourcesList)
            {
                string escapedSource = (excludeSource ?? string.Empty).Replace("'", "''");
                if (string.IsNullOrWhiteSpace(sourceCondition))
                {
                    sourceCondition += "Source <> '" + escapedSource + "'";
                }
                else
                {
                    sourceCondition += " and Source <> '" + escapedSource + "'";
                }
            }
            #endregion

            string condition = string.Empty;
            if (string.IsNullOrWhiteSpace(typeCondition) == false)
            {
                condition += "(" + typeCondition + ")";
            }

            if (string.IsNullOrWhiteSpace(sourceCondition) == false)
            {
                if (string.IsNullOrWhiteSpace(condition))
                {
                    condition += "(" + sourceCondition + ")";
                }
                else
                {
                    condition += " and (" + sourceCondition + ")";
                }
            }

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
			if (source != null)
			{
                if (this.LogCollection != null)
				{
                    this.LogCollection.Clear();
				}

                // With neither types nor excluded sources set, the query still runs, but the list
                // is left empty after the clear.
                if (string.IsNullOrWhiteSpace(condition))
                {
                    return;
                }

                // Rows arrive newest first and are appended until the first history row, which
                // ends the load.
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
        /// <summary>
        /// Verified items go to index 0 without a StateId prefix, and the tail is then cut back to
        /// LogLimit.
        /// </summary>
        public override void UpdateLog(LogItem item)
        {
            if (this.Verify(item) == false)
            {
                return;
            }

            this.LogCollection.Insert(0, new LogElement(item));
            // Removing at index LogLimit drops the oldest surplus entry on each pass; with
            // LogLimit 200 and 201 entries, index 200 goes. A LogLimit of 0 empties the list.
            while (this.LogCollection.Count > this.LogLimit)
            {
                this.LogCollection.RemoveAt(this.LogLimit);
            }
        }
        #endregion
    }
}
