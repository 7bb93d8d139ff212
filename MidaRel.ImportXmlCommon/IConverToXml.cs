namespace MidaRel.ImportXmlCommon
{
    /// <summary>
    /// An import plug-in that turns another program's file into the Bravevia job XML.
    /// </summary>
    public interface IConverToXml
    {
        /// <summary>
        /// Reads sourcePath and writes the job XML to targetPath; false when nothing was written.
        /// </summary>
        bool ConvertToXml(string sourcePath, string targetPath);
    }
}
