// Stand-in for ncch365.dll: Device.dll reads this file's version (6 and up = MCCK runtime).
using System.Reflection;

[assembly: AssemblyVersion("5.0.0.0")]
[assembly: AssemblyFileVersion("5.0.0.0")]
