/*
 * Builds an HTML report as text in one static buffer shared by all callers. AddHeader writes the
 * doctype, head and CSS, and later calls append the title block, tables, rows and cells. EndHeader
 * appends the closing html tag, and GetContent returns the whole string. Clear empties the buffer
 * and is needed between reports, since nothing else resets it. GeneralDateTime supplies the
 * timestamp printed under the title.
 */
using System;
using System.Linq;
using System.Text;

namespace Diagnosis
{
    class GeneralHtmlHelper
    {
        /// <summary>
        /// AddContentTitle uses the biaoti class defined here for its title cell, AddTable uses
        /// tabtop13, and the other classes are available to AddTd.
        /// </summary>
        private static string Header =
@"<!DOCTYPE html>
<html>
<head>
<meta charset=""utf-8""> 
  <title>系统体检报告</title>
  <style type = ""text/css"">
   h1{ color: red; }
            p { color: blue; }

.tabtop13 {
                margin-top: 13px;
            }
.tabtop13 td{
                background-color:#ffffff;
	height: 25px;
                line-height:150 %;
            }
.font-center{ text-align:center}
.btbg{
                background:#e9faff !important;}
.btbg1{
                    background:#f2fbfe !important;}
.btbg2{
                        background:#f3f3f3 !important;}
.biaoti{
                            font-family: 微软雅黑;
                            font-size: 26px;
                            font-weight: bold;
                            border-bottom:1px dashed #CCCCCC;
	color: #255e95;
}
.titfont{

                            font-family: 微软雅黑;
                            font-size: 16px;
                            font-weight: bold;
                            color: #255e95;
                            background-color:#e9faff;
}
td {
  word-wrap:break-word;word-break:break-all;
}
</style>
</head>";

        private static StringBuilder content = new StringBuilder();
        /// <summary>
        /// Unless GeneralDateTime is set before AddContentTitle, the title shows DateTime's minimum
        /// value.
        /// </summary>
        private static DateTime dateTime = default(DateTime);

        internal static void AddHeader()
        {
            content.AppendLine(Header);
        }

        internal static void EndHeader()
        {
            content.AppendLine("</html>");
        }

        internal static void AddContentTitle(string contentTitle)
        {
            // Writes a centered title row, followed by a right-aligned row with the report time in
            // yyyy-MM-dd HH:mm:ss form.
            content.AppendLine(
string.Format(
 @"<table width=""100%"" border=""0"" cellspacing=""0"" cellpadding=""0"" align=""center"">
  <tr>
    <td align=""center"" class=""biaoti"" height=""60"">{0}</td>
  </tr>
  <tr>
    <td align=""right"" height=""25"">{1}</td>
  </tr>
</table>", contentTitle, dateTime.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        internal static void AddTable()
        {
            content.AppendLine("<table width=\"80%\" border=\"0\" cellspacing=\"1\" cellpadding=\"4\" bgcolor=\"#cccccc\" class=\"tabtop13\" align=\"center\" style=\"table - layout:fixed\">");
        }

        internal static void EndTable()
        {
            content.AppendLine("</table>");
        }

        internal static void AddTr()
        {
            content.AppendLine("<tr>");
        }

        internal static void EndTr()
        {
            content.AppendLine("</tr>");
        }

        internal static void AddTd(int colspan, string clas, string width)
        {
            // Writes a complete td start tag but leaves the cell open until EndTd. colspan is
            // written only when positive, and class and width only when not blank, so AddTd(0,
            // null, null) gives a bare td tag.
            content.Append("<td");
            if (colspan > 0)
            {
                content.Append(string.Format(" colspan=\"{0}\"", colspan));
            }
            if (!string.IsNullOrWhiteSpace(clas))
            {
                content.Append(string.Format(" class=\"{0}\"", clas));
            }
            if (!string.IsNullOrWhiteSpace(width))
            {
                content.Append(string.Format(" width=\"{0}\"", width));
            }
            content.Append(">");
        }

        internal static void EndTd()
        {
            content.AppendLine("</td>");
        }

        internal static void AddContent(string cont)
        {
            // Appends the text unchanged, without HTML encoding.
            content.Append(cont);
        }

        internal static void Clear()
        {
            GeneralHtmlHelper.content.Clear();
        }

        internal static string GetContent()
        {
            return content.ToString();
        }

        internal static DateTime GeneralDateTime
        {
            get
            {
                return dateTime;
            }
            set
            {
                dateTime = value;
            }
        }
    }
}
