/*
 * Moves string resources between an Excel workbook and a dictionary of ResourceCollection objects
 * keyed by language tag, through a lazily created shared instance. Export writes one worksheet.
 * Its first row holds "Key" followed by each language tag, and each later row holds one key with
 * its translation under each tag, all passed through ConvertToExcel. Import reads every worksheet
 * the same way: the first used row is the header, each language column becomes one collection, and
 * values get CRLF line endings from ConvertFromExcel. All collections are then merged into one
 * dictionary that rejects repeated tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using ICSharpCode.Core;
using ClosedXML.Excel;
namespace Localizer.Model
{
    public class ExcelIOServiceImpl : IResourceIOService
    {
        private static ExcelIOServiceImpl instance = null;
        /// <summary>
        /// Created on first access to Instance and reused afterwards; nothing else assigns it.
        /// </summary>
        public static ExcelIOServiceImpl Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ExcelIOServiceImpl();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns null for null. Otherwise, when the text begins with an apostrophe it prepends a
        /// second one, so "'abc" becomes "''abc" while "abc" is returned unchanged.
        /// </summary>
        public string ConvertToExcel(string input)
        {
            if (input == null)
            {
                return null;
            }
            StringBuilder builder = new StringBuilder(input);
            if (input.StartsWith("'"))
            {
                builder.Insert(0, '\'');
            }
            return builder.ToString();
        }

        public string ConvertFromExcel(string input)
        {
            if (input == null)
            {
                return null;
            }
            // CRLF is first collapsed to LF so that the second replace cannot turn it into CR CR
            // LF, e.g. "a\nb\r\nc" becomes "a\r\nb\r\nc".
            return input.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        /// <summary>
        /// Requires at least one collection. The key column holds the union of keys across all
        /// collections.
        /// </summary>
        public void Export(Dictionary<string, ResourceCollection> collections, string filePath)
        {
            if (collections == null || collections.Count == 0)
            {
                throw new Exception();
            }
            //生成所有原文的总和
            HashSet<string> keys = new HashSet<string>();
            // Collects each distinct key once, so a key present in several collections still gets
            // a single row.
            foreach (var kvp in collections)
            {
                foreach (var key in kvp.Value.Resources.Keys)
                {
                    if (!keys.Contains(key))
                    {
                        keys.Add(key);
                    }
                }
            }
            using (var excel = new XLWorkbook())
            {
                var dataWorksheet = excel.AddWorksheet("StringResources");
                int rownum = 1;
                int colnum = 1;
                dataWorksheet.Cell(rownum, colnum).SetDataType(XLDataType.Text);
                dataWorksheet.Cell(rownum, colnum).Value = "Key";
                colnum++;
                // Header columns follow the dictionary's enumeration order. The row loop below
                // enumerates the same unchanged dictionary, so column 2 + n always belongs to the
                // nth collection.
                foreach (var kvp in collections)
                {
                    dataWorksheet.Cell(rownum, colnum).SetDataType(XLDataType.Text);
                    dataWorksheet.Cell(rownum, colnum).Value = kvp.Key;
                    colnum++;
                }
                rownum++;
                foreach (var key in keys)
                {
                    colnum = 1;
                    dataWorksheet.Cell(rownum, colnum).SetDataType(XLDataType.Text);
                    dataWorksheet.Cell(rownum, colnum).Value = ConvertToExcel(key);
                    colnum++;
                    foreach (var kvp in collections)
                    {
                        // A collection that lacks the key leaves its cell blank but still advances
                        // colnum, which keeps later columns aligned.
                        if (kvp.Value.Resources.ContainsKey(key))
                        {
                            dataWorksheet.Cell(rownum, colnum).SetDataType(XLDataType.Text);
                            dataWorksheet.Cell(rownum, colnum).Value = ConvertToExcel(kvp.Value.Resources[key]);
                        }
                        colnum++;
                    }
                    rownum++;
                }
                // Writes the workbook to filePath; the using block disposes it afterwards.
                excel.SaveAs(filePath);
            }
        }

        /// <summary>
        /// Every worksheet must start with a header row whose first used cell is the key column and
        /// whose remaining used cells are language tags.
        /// </summary>
        public Dictionary<string, ResourceCollection> Import(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.FileNotExist"), filePath));
            }
            var res = new List<ResourceCollection>();
            using (XLWorkbook excel = new XLWorkbook(filePath))
            {
                // A sheet with no used rows is skipped entirely, since the first MoveNext on its
                // rows fails.
                foreach (var worksheet in excel.Worksheets)
                {
                    var col = new List<ResourceCollection>();
                    using (var rowenumerator = worksheet.RowsUsed().GetEnumerator())
                    {
                        //handle title
                        if (rowenumerator.MoveNext())
                        {
                            using (var cellenumerator = rowenumerator.Current.CellsUsed().GetEnumerator())
                            {
                                // The first used cell is the key header and is consumed without
                                // being read; a header row with no used cells throws.
                                if (!cellenumerator.MoveNext())
                                {
                                    throw new Exception(ResourceService.GetString("NcConfig.Localizer.LackKey"));
                                }
                                while (cellenumerator.MoveNext())
                                {
                                    var cell = cellenumerator.Current;
                                    // The Locator records the sheet and cell the tag came from,
                                    // e.g. "Sheet1:B1".
                                    string address = worksheet.Name + ":" + cell.Address;
                                    var rc = new ResourceCollection()
                                    {
                                        LanguageTag = cell.Value.ToString(),
                                        Source = new Locator(FormatType.Excel, filePath, address),
                                    };
                                    col.Add(rc);
                                }
                            }
                            //handle content
                            var rccol = col.ToArray();
                            var csize = rccol.Length;
                            // A header with only the key cell yields no collections and is
                            // rejected.
                            if (csize == 0)
                            {
                                throw new Exception(ResourceService.GetString("NcConfig.Localizer.LackLanguageTag"));
                            }
                            while (rowenumerator.MoveNext())
                            {
                                IXLRow row = rowenumerator.Current;
                                string key = row.Cell(1).Value.ToString();
                                string value = null;
                                // A row with an empty key is allowed only when all its language
                                // cells are empty too. Otherwise the error names the row's first
                                // used cell.
                                if (string.IsNullOrEmpty(key))
                                {
                                    for (int i = 0; i < csize; i++)
                                    {
                                        // Language i sits in column 2 + i, so the first tag's
                                        // values come from column B (2).
                                        int j = 2 + i;
                                        value = row.Cell(j).Value.ToString();
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            string position = worksheet.Name + ":" + row.FirstCell().Address;
                                            throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.PositionLackKey"), position));
                                        }
                                    }
                                    continue;
                                }

                                for (int i = 0; i < csize; i++)
                                {
                                    int j = 2 + i;
                                    // An empty cell stores null rather than an empty string, so a
                                    // key with no translation is still recorded.
                                    if (row.Cell(j).IsEmpty())
                                    {
                                        value = null;
                                    }
                                    else
                                    {
                                        value = row.Cell(j).Value.ToString();
                                        value = ConvertFromExcel(value);
                                    }
                                    // Repeating a key within one worksheet throws, reporting the
                                    // row position and the key.
                                    if(rccol[i].Resources.ContainsKey(key))
                                    {
                                        string position = worksheet.Name + ":" + rowenumerator.Current.FirstCell().Address;
                                        throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.PositionKeyAlreadyExist"), position, key));
                                    }
                                    rccol[i].Resources.Add(key, value);
                                }
                            }
                            // This sheet's collections join the overall list only after all its
                            // rows have been read.
                            for (int i = 0; i < csize; i++)
                            {
                                res.Add(rccol[i]);
                            }
                        }
                    }
                }
            }
            // Tags must be unique across all sheets and within each header; the first repeat
            // throws.
            var dict = new Dictionary<string, ResourceCollection>();
            foreach (var rc in res)
            {
                if (dict.ContainsKey(rc.LanguageTag))
                {
                    throw new Exception(ResourceService.GetString("NcConfig.Localizer.LanguageTagRepeat"));
                }
                dict.Add(rc.LanguageTag, rc);
            }
            return dict;
        }
    }
}
