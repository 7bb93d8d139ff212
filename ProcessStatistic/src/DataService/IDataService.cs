using System;

namespace ProcessStatistic.DataService
{
    /// <summary>
    /// The stored machining records.
    /// </summary>
    public interface IDataService
    {
        /// <summary>
        /// Records that ended between the first second of from's day and the last of to's day;
        /// an empty barcode or name matches every record.
        /// </summary>
        ProcessPara[] Load(string barCode, string name, DateTime from, DateTime to);

        void Insert(ProcessPara para);

        /// <summary>
        /// Deletes the records that ended on or before the given day; returns how many.
        /// </summary>
        int ClearData(DateTime date);
    }
}

namespace ProcessStatistic.Model
{
}
