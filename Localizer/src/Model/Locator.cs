namespace Localizer.Model
{
    /// <summary>The kinds of resource file a corpus is read from.</summary>
    public enum FormatType
    {
        Resx,
        Excel,
    }

    /// <summary>How a key of the local corpus stands against the origin corpus.</summary>
    public enum MismatchType
    {
        Match,
        LostInOrigin,
        Mismatch,
    }

    /// <summary>How a match report is applied to the local corpus.</summary>
    public enum HandleStrategy
    {
        Override,
        Merge,
    }

    /// <summary>
    /// Where a language's resources came from: the file, and for a sheet the cell of the
    /// language's header ("Sheet1:C1").
    /// </summary>
    public class Locator
    {
        public Locator()
        {
        }

        public Locator(FormatType sourceType, string path, string index = null)
        {
            SourceType = sourceType;
            Path = path;
            Index = index;
        }

        public FormatType SourceType { get; set; }

        public string Path { get; set; }

        public string Index { get; set; }
    }
}
