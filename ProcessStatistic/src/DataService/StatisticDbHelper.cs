using System.IO;
using Microsoft.Data.Sqlite;

namespace ProcessStatistic.DataService
{
    /// <summary>
    /// The statistics database: a SQLite file with the table ProcessStatistic.
    /// </summary>
    public static class StatisticDbHelper
    {
        /// <summary>
        /// Relative path, so the file is kept in the process's current working directory, beside
        /// ProcessStatisticConfig.xml.
        /// </summary>
        public static string DbPath = "ProcessStatistic.db";

        /// <summary>
        /// Size (MB) above which the query page reports the database as too large.
        /// </summary>
        public static double DbLimitSize = 500;

        /// <summary>
        /// Size of the database file in MB; 0 while there is none.
        /// </summary>
        public static double DbSize
        {
            get
            {
                var file = new FileInfo(DbPath);
                return file.Exists ? file.Length / 1024.0 / 1024.0 : 0;
            }
        }

        /// <summary>
        /// Opens the database, making the file and the table when missing.
        /// </summary>
        public static SqliteConnection Open()
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DbPath }.ToString());
            connection.Open();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"CREATE TABLE IF NOT EXISTS ProcessStatistic (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    BarCode TEXT NOT NULL DEFAULT '',
    Status TEXT NOT NULL DEFAULT '',
    Name TEXT NOT NULL DEFAULT '',
    Length REAL NOT NULL DEFAULT 0,
    Width REAL NOT NULL DEFAULT 0,
    Thickness REAL NOT NULL DEFAULT 0,
    UnitPrice REAL NOT NULL DEFAULT 0,
    StartTime TEXT NOT NULL,
    EndTime TEXT NOT NULL,
    ProcessedCount INTEGER NOT NULL DEFAULT 0,
    TargetCount INTEGER NOT NULL DEFAULT 0,
    HoleCount INTEGER NOT NULL DEFAULT 0,
    SlotCount INTEGER NOT NULL DEFAULT 0)";
                command.ExecuteNonQuery();
            }
            return connection;
        }
    }
}
