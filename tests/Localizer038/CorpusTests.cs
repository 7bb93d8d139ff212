// 038's namespace Localizer would hide the class Bravevia.Phoenix.Localization.Localizer in
// the other tests, so its assembly is referenced under an alias.
extern alias Localizer038;

using System;
using System.Collections.Generic;
using System.IO;
using Localizer038::Localizer.Model;
using Xunit;

namespace Bravevia.Tests.Localizer038
{
    public class CorpusTests
    {
        /// <summary>
        /// Builds a one-language map keyed by tag, taking the arguments in key, value pairs.
        /// </summary>
        private static Dictionary<string, ResourceCollection> Language(string tag, params string[] keyValues)
        {
            var c = new ResourceCollection { LanguageTag = tag };
            for (int i = 0; i < keyValues.Length; i += 2) c.Resources.Add(keyValues[i], keyValues[i + 1]);
            return new Dictionary<string, ResourceCollection> { { tag, c } };
        }

        [Fact]
        public void MatchReportsAKeyMissingInTheWorkbookAndAChangedText()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string resx = Path.Combine(dir, "StringResources.zh-CN.resx");
            string xlsx = Path.Combine(dir, "StringResources.xlsx");
            // The resx has three keys; the workbook lacks UI.Tips and has different text for
            // UI.Cancel, giving one key for each MismatchType checked below.
            ResxIOServiceImpl.Instance.Export(Language("zh-CN", "UI.Ok", "确定", "UI.Cancel", "取消", "UI.Tips", "提示"), resx);
            ExcelIOServiceImpl.Instance.Export(Language("zh-CN", "UI.Ok", "确定", "UI.Cancel", "放弃"), xlsx);

            var local = new Corpus(resx);
            var origin = new Corpus(xlsx);
            // Match compares the local corpus against the workbook, recording a MismatchType per
            // local key.
            MatchReport report = local.Match(origin);

            Assert.True(report.NeedHandle);
            Assert.Equal(MismatchType.Match, report.MatchRecord["UI.Ok"]);
            Assert.Equal(MismatchType.Mismatch, report.MatchRecord["UI.Cancel"]);
            Assert.Equal(MismatchType.LostInOrigin, report.MatchRecord["UI.Tips"]);

            // With Override, the workbook's text replaces the local text of the mismatched key.
            local.HandleReport(origin, report, HandleStrategy.Override);
            Assert.Equal("放弃", local.ResourceCollections["zh-CN"].Resources["UI.Cancel"]);
        }
    }
}
