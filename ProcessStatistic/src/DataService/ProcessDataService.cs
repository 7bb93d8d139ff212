/*
 * Stores and reads machining records in the SQLite table ProcessStatistic and exports them to
 * Excel. Each method opens its own connection through StatisticDbHelper.Open, which creates the
 * table if needed, and disposes it before returning. Times are written as text and compared as
 * text in the queries, so Load, Insert and ClearData all depend on the one format. Load also links
 * each record to the one before it, and Export turns whatever records it is given into a sheet
 * shaped like the grid on screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using ClosedXML.Excel;
using Microsoft.Data.Sqlite;

namespace ProcessStatistic.DataService
{
    /// <summary>
    /// Machining records in the statistics database (StatisticDbHelper); times are stored as
    /// "yyyy-MM-dd HH:mm:ss", so they compare in time order as text.
    /// </summary>
    public class ProcessDataService : IDataService
    {
        /// <summary>
        /// Load parses stored times back with exactly this format, so a row whose time text differs
        /// makes ParseExact throw a FormatException.
        /// </summary>
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public ProcessPara[] Load(string barCode, string name, DateTime from, DateTime to)
        {
            var list = new List<ProcessPara>();
            using (var connection = StatisticDbHelper.Open())
            using (var command = connection.CreateCommand())
            {
                // Both filters are substring matches; binding an empty string turns a filter off,
                // e.g. barCode "A1" matches "XA12", while "" matches every row.
                command.CommandText = @"SELECT ID, BarCode, Status, Name, Length, Width, Thickness, UnitPrice, StartTime, EndTime,
    ProcessedCount, TargetCount, HoleCount, SlotCount FROM ProcessStatistic
    WHERE EndTime >= $from AND EndTime <= $to
    AND ($barCode = '' OR BarCode LIKE '%' || $barCode || '%')
    AND ($name = '' OR Name LIKE '%' || $name || '%')
    ORDER BY EndTime, ID";
                // Text comparison of these day bounds against EndTime works only because the
                // format runs from year to second.
                command.Parameters.AddWithValue("$from", from.ToDayMinString());
                command.Parameters.AddWithValue("$to", to.ToDayMaxString());
                // A null filter becomes empty, so it matches every record instead of none.
                command.Parameters.AddWithValue("$barCode", barCode ?? string.Empty);
                command.Parameters.AddWithValue("$name", name ?? string.Empty);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var para = new ProcessPara
                        {
                            ID = reader.GetInt32(0),
                            BarCode = reader.GetString(1),
                            Status = reader.GetString(2),
                            Name = reader.GetString(3),
                            Length = reader.GetDouble(4),
                            Width = reader.GetDouble(5),
                            Thickness = reader.GetDouble(6),
                            UnitPrice = reader.GetDouble(7),
                            StartTime = DateTime.ParseExact(reader.GetString(8), TimeFormat, CultureInfo.InvariantCulture),
                            EndTime = DateTime.ParseExact(reader.GetString(9), TimeFormat, CultureInfo.InvariantCulture),
                            ProcessedCount = reader.GetInt32(10),
                            TargetCount = reader.GetInt32(11),
                            HoleCount = reader.GetInt32(12),
                            SlotCount = reader.GetInt32(13)
                        };
                        // the gap to the job before (Interval)
                        if (list.Count > 0)
                        {
                            // Rows arrive ordered by EndTime, then ID, so this is the end of the
                            // previous job; the first record keeps the default value.
                            para.RecentEndTime = list[list.Count - 1].EndTime;
                        }
                        list.Add(para);
                    }
                }
            }
            return list.ToArray();
        }

        public void Insert(ProcessPara para)
        {
            using (var connection = StatisticDbHelper.Open())
            using (var command = connection.CreateCommand())
            {
                // The INSERT and last_insert_rowid run in one command on one connection, so the id
                // returned is the id of this row.
                command.CommandText = @"INSERT INTO ProcessStatistic (BarCode, Status, Name, Length, Width, Thickness, UnitPrice,
    StartTime, EndTime, ProcessedCount, TargetCount, HoleCount, SlotCount)
    VALUES ($barCode, $status, $name, $length, $width, $thickness, $unitPrice, $start, $end, $processed, $target, $holes, $slots);
    SELECT last_insert_rowid();";
                // Null texts become empty strings because the text columns are NOT NULL.
                command.Parameters.AddWithValue("$barCode", para.BarCode ?? string.Empty);
                command.Parameters.AddWithValue("$status", para.Status ?? string.Empty);
                command.Parameters.AddWithValue("$name", para.Name ?? string.Empty);
                command.Parameters.AddWithValue("$length", para.Length);
                command.Parameters.AddWithValue("$width", para.Width);
                command.Parameters.AddWithValue("$thickness", para.Thickness);
                command.Parameters.AddWithValue("$unitPrice", para.UnitPrice);
                // Stored as text; Load reads it back with TimeFormat, so the two formats must stay
                // identical.
                command.Parameters.AddWithValue("$start", para.StartTime.ToFormatDateTimeString());
                command.Parameters.AddWithValue("$end", para.EndTime.ToFormatDateTimeString());
                command.Parameters.AddWithValue("$processed", para.ProcessedCount);
                command.Parameters.AddWithValue("$target", para.TargetCount);
                command.Parameters.AddWithValue("$holes", para.HoleCount);
                command.Parameters.AddWithValue("$slots", para.SlotCount);
                // The new key is written back into the caller's object.
                para.ID = Convert.ToInt32(command.ExecuteScalar());
            }
        }

        public int ClearData(DateTime date)
        {
            using (var connection = StatisticDbHelper.Open())
            using (var command = connection.CreateCommand())
            {
                // The bound is the end of the given day, so every record finished on that day is
                // removed too.
                command.CommandText = "DELETE FROM ProcessStatistic WHERE EndTime <= $to";
                command.Parameters.AddWithValue("$to", date.ToDayMaxString());
                // The count of deleted rows.
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the records to an .xlsx file: one column per visible grid column, in display
        /// order, headed by the column header and filled from the property it is bound to.
        /// </summary>
        public void Export(DataGrid grid, string path, ProcessPara[] data)
        {
            // A column is kept only when it is visible and its SortMemberPath names a property of
            // ProcessPara; other columns are dropped without notice.
            var columns = grid.Columns.Where(c => c.Visibility == System.Windows.Visibility.Visible)
                .OrderBy(c => c.DisplayIndex)
                .Select(c => new { Header = Convert.ToString(c.Header), Property = typeof(ProcessPara).GetProperty(c.SortMemberPath ?? string.Empty) })
                .Where(c => c.Property != null)
                .ToList();
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add("ProcessStatistic");
                for (int i = 0; i < columns.Count; i++)
                {
                    // Row 1 holds the headers and data starts at row 2, e.g. 3 columns and 10
                    // records fill A1:C1 and then rows 2 to 11.
                    sheet.Cell(1, i + 1).Value = columns[i].Header;
                    for (int row = 0; row < data.Length; row++)
                    {
                        // Each value is written as text formatted with the current culture, and a
                        // null value becomes an empty cell.
                        sheet.Cell(row + 2, i + 1).Value = Convert.ToString(columns[i].Property.GetValue(data[row], null), CultureInfo.CurrentCulture);
                    }
                }
                // SaveAs replaces the file at path; the workbook is disposed after it is saved.
                workbook.SaveAs(path);
            }
        }
    }
}
