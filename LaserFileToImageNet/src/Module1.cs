/*
 * Declares the ConvertToBmp.dll exports that File2Image calls for allocation, construction,
 * conversion and color setting. Memory is allocated and freed through the DLL's own new and delete
 * exports, so blocks are released by the module that created them.
 */
using fileconvert;
using System.Runtime.InteropServices;

public unsafe class Module1 {
    [DllImport("ConvertToBmp.dll", EntryPoint = "new")]
    public extern static void* OperatorNew (uint size);

    [DllImport("ConvertToBmp.dll", EntryPoint = "delete")]
    public extern static void OperatorDelete (void* ptr);

    [DllImport("ConvertToBmp.dll", EntryPoint = "bu")]
    public extern static CConvertFile2Image* Construct (CConvertFile2Image* convertor);

    /// <summary>
    /// U1 marshals the native one-byte bool result.
    /// </summary>
    [DllImport("ConvertToBmp.dll", EntryPoint = "ei")]
    [return: MarshalAs(UnmanagedType.U1)]
    public extern static bool ConvertFileToImage (CConvertFile2Image* convertor, sbyte* filePath, int width, int height, sbyte* imagePath);

    [DllImport("ConvertToBmp.dll", EntryPoint = "ej")]
    public extern static void SetBackgroundColor (CConvertFile2Image* convertor, uint color);

    [DllImport("ConvertToBmp.dll", EntryPoint = "ek")]
    public extern static void SetLineColor (CConvertFile2Image* convertor, uint color);
}
