namespace ScanCode
{
    /// <summary>
    /// 通用配置 of scan.config; the file keeps it as an element of its own (nothing reads a field
    /// of it yet).
    /// </summary>
    public class CommonConfigModel
    {
    }

    /// <summary>
    /// 导入方式类型: FileModel.FileType as stored in scan.config.
    /// </summary>
    public enum FileType
    {
    }
}
