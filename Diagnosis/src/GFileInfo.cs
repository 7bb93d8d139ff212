/*
 * Records one occurrence of an address path, holding its source file and 1-based line number,
 * which ToString renders as the Detail text of report items.
 */
namespace Diagnosis
{
    class GFileInfo
    {
        internal int LineNum
        {
            get;
            set;
        }

        internal string Path
        {
            get;
            set;
        }

        internal GFileInfo(int num, string path)
        {
            this.LineNum = num;
            this.Path = path;
        }

        public override string ToString()
        {
            return string.Format("{0}   行号:{1}", Path, LineNum);
        }
    }
}
